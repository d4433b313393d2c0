/*
 * Checks, without launching the app, how the meaning converter picks a language from a logogram
 * split at backslashes, and how a question is built around the active learning element.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class RulesTests
    {
        static object Meaning(string logogram, string sprache)
        {
            // The converter gets only the logogram, so the language comes from these static
            // settings, which every test here overwrites.
            App._mySettings = new AppSettings { sprache = sprache, dialect = "Sumero-Akkadian" };
            return new GetTextOfLanguage().Convert(logogram, null, null, null);
        }

        [Fact]
        public void MeaningIsSplitByLanguageWithFallbackToEnglish()
        {
            Assert.Equal("sun", Meaning("sun\\Sonne\\شمس", "en"));
            Assert.Equal("Sonne", Meaning("sun\\Sonne\\شمس", "de"));
            Assert.Equal("شمس", Meaning("sun\\Sonne\\شمس", "ar"));
            // A missing or empty part falls back to the first, English one: "ar" finds no third
            // part, "de" an empty second part.
            Assert.Equal("sun", Meaning("sun\\Sonne", "ar"));
            Assert.Equal("sun", Meaning("sun\\\\شمس", "de"));
            Assert.Null(Meaning(null, "de"));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void QuestionAsksTheActiveSignWithOneRightOfFourAnswers(int fArt)
        {
            App._mySettings = new AppSettings { sprache = "de", dialect = "Sumero-Akkadian" };
            var signs = new[] { "a", "an", "ki", "ka", "lú", "é" }.Select(n => new Cuneiform
                { name = n, cuneiform = "#" + n, logogram = n + " en\\" + n + " de" }).ToList();
            var lernDaten = signs.Select(s => new LernElement { cuneiform = s.cuneiform, name = s.name, aktiv = s.name == "ki" }).ToList();

            var frage = new Frage();
            // Only ki is active, so ki is asked: fArt 0 shows the sign and expects the name, 1
            // shows the name and expects the sign, 2 shows the sign and expects the German
            // meaning.
            var asked = frage.StelleFrage(fArt, lernDaten, signs);

            Assert.Equal("ki", asked.name);
            Assert.Equal(fArt == 1 ? "ki" : "#ki", frage.fObjekt);
            Assert.Equal(4, frage.fAntworten.Select(a => a.aText).Distinct().Count());
            var right = Assert.Single(frage.fAntworten, a => a.aStatus);
            Assert.Equal(new[] { "ki", "#ki", "ki de" }[fArt], right.aText);
        }
    }
}
