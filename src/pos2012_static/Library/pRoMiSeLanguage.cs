/*
 * Reads localized strings from an XML file laid out as Language/Page/Section/Item/Lang, picking
 * each level by its ID attribute, and returns the text of every matching Lang node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace pRoMiSeLanguage
{
    public class Language_Data
    {
        public String Lang { get; set; }
    }

    public class pRoMiSeLanguage
    {
        public static List<Language_Data> ListLangInfo(int pageId, int sectionId, int itemId, int langId, String path)
        {
            XmlDocument doc = new XmlDocument();
            // Backslashes become the platform separator, so Windows-style paths also load on other
            // systems.
            doc.Load(path.Replace('\\', Path.DirectorySeparatorChar));
            // An itemId of -1 drops the Item filter, which returns the matching Lang text for
            // every item in the section, in document order.
            String item = itemId == -1 ? "" : "[@ID=" + itemId + "]";
            List<Language_Data> llang = new List<Language_Data>();
            foreach (XmlNode node in doc.SelectNodes("/Language/Page[@ID=" + pageId + "]/Section[@ID=" + sectionId + "]/Item" + item + "/Lang[@ID=" + langId + "]"))
            {
                Language_Data l = new Language_Data();
                l.Lang = node.InnerText;
                llang.Add(l);
            }
            return llang;
        }
    }
}
