/*
 * A help menu entry with a topic, title, content and image; its TargetType starts as the
 * P_HelpDetail page type.
 */
using System;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    public class HelpMenuItem
    {
        public HelpMenuItem()
        {
            TargetType = typeof(P_HelpDetail);
        }

        public int Id { get; set; }

        public string Topic { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string image { get; set; }

        public Type TargetType { get; set; }
    }
}
