namespace REX.ATimberFraming.Properties
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager _ResourceManager;
        private static System.Globalization.CultureInfo _Culture;


        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_ResourceManager, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("REX.ATimberFraming.Properties.Resources", typeof(Resources).Assembly);
                    _ResourceManager = temp;
                }
                return _ResourceManager;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return _Culture;
            }
            set
            {
                _Culture = value;
            }
        }
    }
}
