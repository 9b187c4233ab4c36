/*
 * Walks the parsed XAML tree recursively and rebuilds it as HTML. Each listed element gets its
 * HTML tag, its listed attributes become one STYLE attribute, and a NavigateUri becomes HREF. An
 * unlisted element dissolves and leaves its converted content in the parent. Text is copied, and
 * other node kinds vanish.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace HTMLConverter
{
    /// <summary>
    /// Turns the XAML of a flow document (a delegate's biography as a RichTextBox saves it) into an HTML document
    /// &lt;HTML&gt;&lt;BODY&gt;...&lt;/BODY&gt;&lt;/HTML&gt;: blocks and inlines become their HTML elements, the
    /// character and paragraph properties a STYLE attribute; the content of other elements is kept.
    /// </summary>
    internal static class HtmlFromXamlConverter
    {
        /// <summary>
        /// Keyed by XAML local name and matched case-sensitively; Span and Run both map to SPAN.
        /// </summary>
        private static readonly Dictionary<string, string> Elements = new Dictionary<string, string>
        {
            { "Section", "DIV" }, { "Paragraph", "P" }, { "Span", "SPAN" }, { "Run", "SPAN" }, { "Bold", "B" },
            { "Italic", "I" }, { "Underline", "U" }, { "Hyperlink", "A" }, { "LineBreak", "BR" }, { "List", "UL" },
            { "ListItem", "LI" }, { "Table", "TABLE" }, { "TableRowGroup", "TBODY" }, { "TableRow", "TR" },
            { "TableCell", "TD" }
        };

        private static readonly Dictionary<string, string> Styles = new Dictionary<string, string>
        {
            { "FontFamily", "font-family" }, { "FontSize", "font-size" }, { "FontWeight", "font-weight" },
            { "FontStyle", "font-style" }, { "Foreground", "color" }, { "Background", "background-color" },
            { "TextDecorations", "text-decoration" }, { "TextAlignment", "text-align" }
        };

        public static string ConvertXamlToHtml(string xamlString)
        {
            // Malformed XAML throws an XmlException here, which nothing in this class catches.
            XElement root = XElement.Parse(xamlString);
            XElement body = new XElement("BODY");
            // For a FlowDocument or Section root only its children are converted, so no DIV wraps
            // the body and the root's own attributes give no STYLE.
            if (root.Name.LocalName == "FlowDocument" || root.Name.LocalName == "Section")
                body.Add(root.Nodes().Select(Convert));
            else
                body.Add(Convert(root));
            // DisableFormatting adds no indenting whitespace to the text of the output.
            return new XElement("HTML", body).ToString(SaveOptions.DisableFormatting);
        }

        private static IEnumerable<XNode> Convert(XNode node)
        {
            if (node is XText text)
                return new XNode[] { new XText(text.Value) };
            if (!(node is XElement element))
                return new XNode[0];

            // A Text attribute, as a Run carries it, wins over any child nodes, which are then
            // ignored.
            IEnumerable<XNode> content = element.Attribute("Text") != null
                ? new XNode[] { new XText(element.Attribute("Text").Value) }
                : element.Nodes().SelectMany(Convert);
            // An unlisted element returns only its converted content, which the caller splices in
            // the element's place.
            if (!Elements.TryGetValue(element.Name.LocalName, out string name))
                return content.ToArray();

            XElement html = new XElement(name, content);
            // Listed attributes are taken in document order with lower-cased values: FontSize="14"
            // Foreground="Red" gives "font-size:14;color:red".
            string style = string.Join(";", element.Attributes()
                .Where(a => Styles.ContainsKey(a.Name.LocalName))
                .Select(a => Styles[a.Name.LocalName] + ":" + a.Value.ToLowerInvariant()));
            if (style.Length > 0)
                html.SetAttributeValue("STYLE", style);
            // Any listed element with a NavigateUri gets HREF, not only a Hyperlink.
            if (element.Attribute("NavigateUri") != null)
                html.SetAttributeValue("HREF", element.Attribute("NavigateUri").Value);
            return new XNode[] { html };
        }
    }
}
