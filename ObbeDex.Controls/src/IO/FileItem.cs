/*
 * One saved capture plan in the plan list (FileNameEx): a flat button showing the plan's name.
 * Clicking it sends LoadSessionPlanArgs with the plan's full path, with the item itself as sender;
 * the plan editor loads only plans sent by a FileItem inside it.
 */
#region Imports
using System;
using System.IO;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Controls.ABase;
#endregion

namespace ObbeDex.Controls.IO
{
    public class FileItem : ButtonPlus
    {
        public FileItem(string fullpath)
        {
            _fullpath = fullpath;
            Text = Path.GetFileNameWithoutExtension(fullpath);
            SkinProfile = ButtonSkinProfileEnum.Flat;
        }

        private readonly string _fullpath;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            MessageBus<LoadSessionPlanArgs>.Instance.SendMessage(this, new LoadSessionPlanArgs(_fullpath));
        }
    }
}
