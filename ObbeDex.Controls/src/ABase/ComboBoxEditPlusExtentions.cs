/*
 * Extension helpers that empty the item list of a ComboBoxEditPlus or replace it only when the new
 * strings differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObbeDex.Controls.ABase
{
    public static class ComboBoxEditPlusExtentions
    {
        public static void ClearItems(this ComboBoxEditPlus combo)
        {
            combo.Properties.Items.Clear();
        }

        public static void SetItems(this ComboBoxEditPlus combo, List<string> items)
        {
            // A null list clears the items.
            if(items == null)
            {
                combo.Properties.Items.Clear();
                return;
            }
            // Compares each item's ToString in order, so the list is rebuilt only when it differs;
            // for example, ["a","b"] against items a, b returns early.
            bool isSame = items.SequenceEqual(combo.Properties.Items.Cast<object>().Select(item => item.ToString()).ToList());
            if (isSame) return;
            combo.Properties.Items.Clear();
            foreach(var item in items)
            {
                combo.Properties.Items.Add(item);
            }
        }
    }
}
