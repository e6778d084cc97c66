namespace DIPanel.Properties
{
    /// <summary>Strongly typed access to the panels' bitmaps in Resources.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("DIPanel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap addchan
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("addchan", Culture))); }
        }

        internal static global::System.Drawing.Bitmap deletechan
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("deletechan", Culture))); }
        }

        internal static global::System.Drawing.Bitmap error
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("error", Culture))); }
        }

        internal static global::System.Drawing.Bitmap error1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("error1", Culture))); }
        }

        internal static global::System.Drawing.Bitmap help
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help", Culture))); }
        }

        internal static global::System.Drawing.Bitmap interrupt_Enable
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("interrupt_Enable", Culture))); }
        }

        internal static global::System.Drawing.Bitmap interrupt_Enable1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("interrupt_Enable1", Culture))); }
        }

        internal static global::System.Drawing.Bitmap panelback
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("panelback", Culture))); }
        }

        internal static global::System.Drawing.Bitmap run
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("run", Culture))); }
        }

        internal static global::System.Drawing.Bitmap save
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("save", Culture))); }
        }

        internal static global::System.Drawing.Bitmap stop
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("stop", Culture))); }
        }

        internal static global::System.Drawing.Bitmap toolback
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("toolback", Culture))); }
        }
    }
}
