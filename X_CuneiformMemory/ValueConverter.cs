/*
 * One-way value converters for XAML bindings; every ConvertBack throws NotImplementedException.
 * Several ignore the bound value and read app state instead: the dialect or language in
 * App._mySettings, or P_Quiz._fArt. GetTextOfLanguage picks the current language's part of a
 * backslash-separated text, and Frage also calls it directly for logogram answers.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    internal class SetCuneiformDialect : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A dialect containing BA selects the CuneiAssyrianStyle resource; any other dialect,
            // including the default Sumero-Akkadian, selects CuneiformStyle.
            if (App._mySettings.dialect.Contains("BA"))
            {
                return Application.Current.Resources["CuneiAssyrianStyle"];
            }
            return Application.Current.Resources["CuneiformStyle"];
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    internal class L2R_Options : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The check ignores case: LeftToRight gives left-to-right, and any other text, such as
            // RightToLeft, gives right-to-left.
            if (value.ToString().ToLower().Contains("leftto"))
            {
                return FlowDirection.LeftToRight;
            }
            return FlowDirection.RightToLeft;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class Bool2Farbe : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a bool; true gives green and false gives red.
            if ((bool)value) return Color.Green;
            return Color.Red;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class Bool2Text : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the localized texts stored under the keys richtig and falsch for the current
            // language.
            if ((bool)value) return App.GetResxText("richtig");
            return App.GetResxText("falsch");
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class FrageTyp2Fontsze : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns 14 when P_Quiz._fArt is 2 and 24 otherwise.
            if (P_Quiz._fArt == 2) return 14;
            return 24;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class GetTextOfLanguage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value is passed through as null.
            if (value == null)
            {
                return value;
            }

            // Part 0 serves en and any unlisted language, part 1 serves de and part 2 serves ar;
            // for example, sun\Sonne under de gives Sonne.
            var splited = value.ToString().Split('\\');
            var txt = "";
            switch (App._mySettings.sprache)
            {
                case "ar":
                    txt = GetText(splited, 2);
                    break;

                case "de":
                    txt = GetText(splited, 1);
                    break;

                default:
                    txt = splited[0];
                    break;
            }
            // An empty chosen part falls back to part 0: sun\ under de splits into sun and an
            // empty part, so the result is sun.
            if (string.IsNullOrEmpty(txt)) return splited[0];
            return txt;
        }

        /// <summary>
        /// A missing index is caught and part 0 is returned; sun\Sonne under ar has only two parts,
        /// so the result is sun.
        /// </summary>
        string GetText(string[] splited, int idx)
        {
            try
            {
                return splited[idx];
            }
            catch (Exception)
            {
                return splited[0];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
