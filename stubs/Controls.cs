// Stand-in for the PowerBuilder runtime: the one visual control the code names. A web service draws
// no window, so the drop-down list box only keeps its items and its text.
using System.Collections.Generic;

namespace Sybase.PowerBuilder.Web
{
    public class PBDropDownListBox : PBPowerObject
    {
        readonly List<PBString> items = new List<PBString>();
        public PBString Text = new PBString("");

        /// <summary>Adds an item and returns its position (1-based), as AddItem does.</summary>
        public PBInt AddItem(PBString item)
        {
            items.Add(item);
            return new PBInt(items.Count);
        }
    }
}
