/*
 * Named skin that supplies a color profile for each kind of UI element. SystemDaylightColor offers
 * Name as a skin's display text in its choices.
 */
namespace ObbeDex.Common.Skins
{
    public interface ISkinPlus
    {
        string Name { get; }

        ISkinProfile Canvas { get; }
        ISkinProfile CanvasSecondary { get; }
        ISkinProfile Tooltip { get; }
        ISkinProfile Button { get; }
        ISkinProfile ButtonFlat { get; }
        ISkinProfile Icon { get; }
        ISkinProfile IconInsideLabel { get; }
        ISkinProfile IconLabel { get; }
        ISkinProfile IconTransparent { get; }
        ISkinProfile IconTitleBar { get; }
        ISkinProfile PictureBox { get; }
        ISkinProfile Panel { get; }
        ISkinProfile PanelSecondary { get; }
        ISkinProfile PanelTitleBar { get; }
        ISkinProfile PanelHighlight { get; }
        ISkinProfile PanelHighlightMax { get; }
        
    }
}
