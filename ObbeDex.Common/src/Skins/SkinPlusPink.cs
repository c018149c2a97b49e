/*
 * Skin variant that supplies pink to SkinPlusBase as its base color and takes the localized pink
 * label as its name.
 */
namespace ObbeDex.Common.Skins
{
    using System.Drawing;

    using ObbeDex.Common.Localization;

    /// <summary>
    /// SkinPlus_Pink
    /// </summary>
    public class SkinPlusPink : SkinPlusBase, ISkinPlus
    {
        #region Constructor

        public SkinPlusPink()
        {
            // Name stays writable, so callers may replace this label later.
            this.Name = SystemText.Color_Pink;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Gets or sets the skin name
        /// </summary>
        public string Name { get; set; }

        #endregion

        protected override Color BaseColor
        {
            get { return Color.Pink; }
        }
    }
}
