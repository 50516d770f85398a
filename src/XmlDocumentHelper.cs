using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

/// <summary>
/// Reads the values a label file keeps under its element nodes. Every reader takes the parent
/// node and the name of its child, and throws ArgumentException when that child is missing.
/// </summary>
public static class XmlDocumentHelper
{
    /// <summary>
    /// Pixels per 8 millimetres of label: a page is Dpi × size × Note / 8 pixels (12 px per mm).
    /// </summary>
    public const int Dpi = 96;

    static XmlNode Child(XmlNode node, string name)
    {
        XmlNode child = node.SelectSingleNode(name);
        if (child == null)
            throw new ArgumentException("Missing element: " + name);
        return child;
    }

    /// <summary>
    /// The text of the child element.
    /// </summary>
    public static string ReadXmlElement(XmlNode node, string name)
    {
        return Child(node, name).InnerText;
    }

    /// <summary>
    /// A font kept as the attributes Name, Size (points, invariant culture) and Style.
    /// </summary>
    public static Font ReadFont2Xml(XmlNode node, string name)
    {
        XmlNode child = Child(node, name);
        return new Font(child.Attributes["Name"].Value, float.Parse(child.Attributes["Size"].Value, CultureInfo.InvariantCulture),
            (FontStyle)Enum.Parse(typeof(FontStyle), child.Attributes["Style"].Value));
    }

    /// <summary>
    /// A size kept as the attributes Width and Height.
    /// </summary>
    public static Size ReadSize4Xml(XmlNode node, string name)
    {
        XmlNode child = Child(node, name);
        return new Size(int.Parse(child.Attributes["Width"].Value, CultureInfo.InvariantCulture),
            int.Parse(child.Attributes["Height"].Value, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The texts of the child's own children, in order (one per data source).
    /// </summary>
    public static object ReadDataSourceList2Xml(XmlNode node, string name)
    {
        List<string> list = new List<string>();
        foreach (XmlNode item in Child(node, name).ChildNodes)
            if (item.NodeType == XmlNodeType.Element)
                list.Add(item.InnerText);
        return list;
    }
}
