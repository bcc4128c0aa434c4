using ___codefort;

namespace SolroRex.RalneVanDesigner.UI.RalneVanDesigner.Properties
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public sealed class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var manager = new System.Resources.ResourceManager(StringLookup.Decode("rZ[V^O^MKLvQKZM^\\KVIZ\u0011ySVOOVQX}PPT{ZLVXQZM\u0011jv\u0011ySVOOVQX}PPT{ZLVXQZM\u0011oMPOZMKVZL\u0011mZLPJM\\ZL"), typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string addNewPageButton
        {
            get { return ResourceManager.GetString(StringLookup.Decode("^[[qZHo^XZ}JKKPQ"), resourceCulture); }
        }

        public static string appName
        {
            get { return ResourceManager.GetString(StringLookup.Decode("^OOq^RZ"), resourceCulture); }
        }

        public static string buttonNewProject
        {
            get { return ResourceManager.GetString(StringLookup.Decode("]JKKPQqZHoMPUZ\\K"), resourceCulture); }
        }

        public static string buttonNextPage
        {
            get { return ResourceManager.GetString(StringLookup.Decode("]JKKPQqZGKo^XZ"), resourceCulture); }
        }

        public static string buttonOpenProject
        {
            get { return ResourceManager.GetString(StringLookup.Decode("]JKKPQpOZQoMPUZ\\K"), resourceCulture); }
        }

        public static string buttonPreviousPage
        {
            get { return ResourceManager.GetString(StringLookup.Decode("]JKKPQoMZIVPJLo^XZ"), resourceCulture); }
        }

        public static string buttonPublishProject
        {
            get { return ResourceManager.GetString(StringLookup.Decode("]JKKPQoJ]SVLWoMPUZ\\K"), resourceCulture); }
        }

        public static string buttonSaveProject
        {
            get { return ResourceManager.GetString(StringLookup.Decode("]JKKPQl^IZoMPUZ\\K"), resourceCulture); }
        }

        public static string cannotWriteToAppFolder
        {
            get { return ResourceManager.GetString(StringLookup.Decode("\\^QQPKhMVKZkP~OOyPS[ZM"), resourceCulture); }
        }

        public static string layoutPicker
        {
            get { return ResourceManager.GetString(StringLookup.Decode("S^FPJKoV\\TZM"), resourceCulture); }
        }

        public static string promtForSave
        {
            get { return ResourceManager.GetString(StringLookup.Decode("OMPRKyPMl^IZ"), resourceCulture); }
        }

        public static string toggleButtonEditor
        {
            get { return ResourceManager.GetString(StringLookup.Decode("KPXXSZ}JKKPQz[VKPM"), resourceCulture); }
        }

        public static string toggleButtonPreview
        {
            get { return ResourceManager.GetString(StringLookup.Decode("KPXXSZ}JKKPQoMZIVZH"), resourceCulture); }
        }
    }
}
