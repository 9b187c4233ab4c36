/*
 * A plain record of a custom screen: id, title, content and the flags Show, Go, Lck and
 * Fullscreen. The full constructor copies each argument, and the empty one leaves every member at
 * its default.
 */
using System;

namespace SolnoRia
{
    public class CustomScreen
    {
        public Int32 Id { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public bool Show { get; set; }

        public bool Go { get; set; }

        public bool Lck { get; set; }

        public bool Fullscreen { get; set; }

        public CustomScreen()
        {
        }

        public CustomScreen(Int32 id, string title, string content, bool show, bool go, bool lck, bool fullscreen)
        {
            Id = id;
            Title = title;
            Content = content;
            Show = show;
            Go = go;
            Lck = lck;
            Fullscreen = fullscreen;
        }
    }
}
