using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Markup;
using System.IO;
using System.Reflection;
using System.Linq;

namespace SolroRex.RalneVanDesigner.UI.Controls.LayoutPicker
{
    /// <summary>
    /// Class which performes layout loading from xaml file.
    /// </summary>
    public static class LayoutLoader
    {
        /// <summary>
        /// Layout dictionary: xaml as string(value) and its Id(key).
        /// </summary>
        private static Dictionary<string, string> _layouts = new Dictionary<string, string>();


        /// <summary>
        /// Static constructor which reads layout.xaml and fills
        /// _layouts dictionary on first call.
        /// </summary>
        static LayoutLoader()
        {
            // This runs once, on first use of the class; any failure here (no resource name
            // containing "PageLayouts", a Grid without Tag, a repeated Tag) makes every later
            // GetLayout call fail too.
            XElement layoutXml = null;

            //Loading xaml file from assembly resources
            using (var stream = Assembly.
                GetExecutingAssembly().
                GetManifestResourceStream(Assembly.GetExecutingAssembly().
                GetManifestResourceNames().Where(r => r.Contains("PageLayouts")).First()))
            {
                // The resource is read whole, then every Grid at any depth becomes its own entry.
                using (var reader = new StreamReader(stream))
                {
                    layoutXml = XElement.Load(reader);
                    reader.Close();
                }
                stream.Close();
            }

            //Runs over each grid in xaml file.
            foreach (var grid in layoutXml.Descendants("Grid"))
            {
                //takes value of Id
                var layoutId = grid.Attribute("Tag").Value;

                //removes Id part
                grid.SetAttributeValue("Tag", null);

                //inserts xml namespcaces
                var layoutXaml = grid.ToString().Insert(5, " xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" ");

                //adds to _layouts Id and string
                _layouts.Add(layoutId, layoutXaml);
            }
        }


        /// <summary>
        /// Returns grid(photofolders) by Id. 
        /// </summary>
        public static Grid GetLayout(string key)
        {
            // Ids are exact keys, so "3.2" and "3.20" are different layouts.
            if (!_layouts.ContainsKey(key))
                throw new ArgumentException(String.Format("There is no layout in collection with such a key: {0}", key), "key");

            //loades grid from string
            var xamlReader = new XamlReader();

            // Each call parses the stored markup again, so every caller gets a new Grid; one
            // element can't sit in two parents, so the header and menu items can't share one.
            return (Grid)xamlReader.LoadAsync(XmlReader.Create(new StringReader(_layouts[key])));
        }
    }
}
