/*
 * Reads and edits the items of a DevExpress SuperToolTip by where they stand relative to its
 * content. Each method walks tip.Items in order and matches items by their exact runtime type
 * name, so subclasses of ToolTipTitleItem or ToolTipItem fall to the default branch and are left
 * alone. A ToolTipTitleItem that comes before the first ToolTipItem counts as the title, and one
 * that comes after it counts as the footer. The Set methods add a missing item, while the Clear
 * methods only blank existing text. A null tip is ignored.
 */
using DevExpress.Utils;
using System.Drawing;

using AlneZo;

namespace ZallaFen
{
    public class SuperTipHelper
    {
        /// <summary>
        /// Blanks the text of every title item that precedes the first ToolTipItem; title items
        /// after it are footers and keep their text. Example: items [Title A, Title B, Item, Title
        /// C] end as ["", "", Item, Title C].
        /// </summary>
        public static void ClearTitleItem(SuperToolTip tip)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                // Turns true at the first ToolTipItem and stays true, which splits the list into a
                // title part and a footer part.
                bool TitleZugeordnet = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            if (TitleZugeordnet)
                            {
                                // This continue belongs to the for loop, not the switch, so it
                                // moves straight on to the next item.
                                continue;
                            }

                            ((ToolTipTitleItem)tip.Items[i]).Text = "";
                            break;
                        case "ToolTipItem":
                            TitleZugeordnet = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes sTitle into every title item before the first ToolTipItem. Only when there is no
        /// such item is a new title item inserted at index 0, ahead of all existing items.
        /// </summary>
        public static void SetTitleItem(SuperToolTip tip, string sTitle)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                bool TitleZugeordnet = false;
                bool TitleBelegt = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            if (TitleZugeordnet)
                            {
                                continue;
                            }

                            ((ToolTipTitleItem)tip.Items[i]).Text = sTitle;
                            // Records that at least one title took the text, which suppresses the
                            // insert below.
                            TitleBelegt = true;
                            break;
                        case "ToolTipItem":
                            TitleZugeordnet = true;
                            break;
                        default:
                            break;
                    }
                }

                if (!TitleBelegt)
                {
                    ToolTipTitleItem titleItem = new ToolTipTitleItem();
                    titleItem.Text = sTitle;

                    tip.Items.Insert(0, titleItem);
                }
            }
        }

        /// <summary>
        /// Same walk as ClearTitleItem with the test inverted, so only title items after the first
        /// ToolTipItem are blanked; a tip without any ToolTipItem has no footer and stays
        /// unchanged.
        /// </summary>
        public static void ClearFooterItem(SuperToolTip tip)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                bool TitleZugeordnet = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            if (!TitleZugeordnet)
                            {
                                continue;
                            }

                            ((ToolTipTitleItem)tip.Items[i]).Text = "";
                            break;
                        case "ToolTipItem":
                            TitleZugeordnet = true;
                            break;
                        default:
                            break;
                    }
                }
            }            
        }

        /// <summary>
        /// Writes sFooter into every title item after the first ToolTipItem, or appends a new title
        /// item at the end when there is none. If the tip holds no ToolTipItem, the appended item
        /// comes before any content, so later calls treat it as a title.
        /// </summary>
        public static void SetFooterItem(SuperToolTip tip, string sFooter)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                bool TitleZugeordnet = false;
                bool TitleBelegt = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            if (!TitleZugeordnet)
                            {
                                continue;
                            }

                            ((ToolTipTitleItem)tip.Items[i]).Text = sFooter;
                            TitleBelegt = true;
                            break;
                        case "ToolTipItem":
                            TitleZugeordnet = true;
                            break;
                        default:
                            break;
                    }
                }

                if (!TitleBelegt)
                {
                    ToolTipTitleItem titleItem = new ToolTipTitleItem();
                    titleItem.Text = sFooter;

                    tip.Items.Add(titleItem);
                }
            }
        }

        /// <summary>
        /// Blanks every ToolTipItem wherever it stands; title items are not touched because the
        /// name comparison is exact.
        /// </summary>
        public static void ClearContentItem(SuperToolTip tip)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                for (int i = 0; i < tip.Items.Count; i++)
                {
                    if (tip.Items[i].GetType().Name == "ToolTipItem")
                    {
                        ((ToolTipItem)tip.Items[i]).Text = "";
                    }
                }
            }              
        }

        /// <summary>
        /// Sets the text of every ToolTipItem. When there is none, a new one is appended after all
        /// existing items, including any footer.
        /// </summary>
        public static void SetContentItem(SuperToolTip tip, string sContent)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                bool ItemBelegt = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    if (tip.Items[i].GetType().Name == "ToolTipItem")
                    {
                        ((ToolTipItem)tip.Items[i]).Text = sContent;
                        ItemBelegt = true;
                    }
                }

                if (!ItemBelegt)
                {
                    ToolTipItem newItem = new ToolTipItem();
                    newItem.Text = sContent;

                    tip.Items.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Assigns the icon to each title item before the first ToolTipItem; footer items keep
        /// theirs, and nothing is added when the tip has no title item.
        /// </summary>
        public static void SetIcon(SuperToolTip tip, Icon icon)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                bool TitleZugeordnet = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            if (TitleZugeordnet)
                            {
                                continue;
                            }

                            ((ToolTipTitleItem)tip.Items[i]).Icon = icon;
                            break;
                        case "ToolTipItem":
                            TitleZugeordnet = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the icon type through GraphicsHelper.GetSystemIcon and passes the result to the
        /// Icon overload above.
        /// </summary>
        public static void SetIcon(SuperToolTip tip, GraphicsHelper.SystemIconType iconType)
        {
            SetIcon(tip, GraphicsHelper.GetSystemIcon(iconType));
        }

        /// <summary>
        /// Returns the icon of the title part, or null for a null tip or for a tip without a title
        /// item.
        /// </summary>
        public static Icon GetIcon(SuperToolTip tip)
        {
            Icon ret = null;


            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                bool TitleZugeordnet = false;

                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            if (TitleZugeordnet)
                            {
                                continue;
                            }

                            // ret is overwritten on each match, so with two leading title items
                            // the second one's icon is returned.
                            ret = ((ToolTipTitleItem)tip.Items[i]).Icon;
                            break;
                        case "ToolTipItem":
                            TitleZugeordnet = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Every ToolTipTitleItem, whether title or footer, gets the named font at its current size
        /// in bold. Every ToolTipItem gets a font built by FontHelper.GetFontFromFont from its
        /// current font and the name. Both branches cast to ToolTipItem to reach Appearance.
        /// </summary>
        public static void AssignFont(SuperToolTip tip, string fontname)
        {
            if (tip != null) // Falls Übergabe mit NULL => nichts tun
            {
                for (int i = 0; i < tip.Items.Count; i++)
                {
                    switch (tip.Items[i].GetType().Name)
                    {
                        case "ToolTipTitleItem":
                            ((ToolTipItem)tip.Items[i]).Appearance.Font = FontHelper.GetFontByName(fontname, ((ToolTipItem)tip.Items[i]).Appearance.Font.Size, FontStyle.Bold);
                            break;
                        case "ToolTipItem":
                            ((ToolTipItem)tip.Items[i]).Appearance.Font = FontHelper.GetFontFromFont(((ToolTipItem)tip.Items[i]).Appearance.Font, fontname);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

    }
}
