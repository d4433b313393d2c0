namespace X_CuneiformMemory
{
    /// <summary>
    /// Binding context of P_HelpDetail: the text and image of the chosen help topic.
    /// </summary>
    public class Paar<T1, T2>
    {
        public T1 text { get; set; }

        public T2 image { get; set; }

        public Paar(T1 pText, T2 pImage)
        {
            text = pText;
            image = pImage;
        }
    }
}
