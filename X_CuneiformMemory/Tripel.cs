namespace X_CuneiformMemory
{
    /// <summary>
    /// Binding context of P_Help1item: app name, title, text direction and text of one help topic.
    /// </summary>
    public class Tripel<T1, T2, T3, T4>
    {
        public T1 appName { get; set; }

        public T2 resxTitle { get; set; }

        public T3 resxFlow { get; set; }

        public T4 resxText { get; set; }

        public Tripel(T1 pAppName, T2 pTitle, T3 pFlow, T4 pText)
        {
            appName = pAppName;
            resxTitle = pTitle;
            resxFlow = pFlow;
            resxText = pText;
        }
    }
}
