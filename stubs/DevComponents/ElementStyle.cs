// Replacement for the DevComponents DotNetBar style types the product sets on SwitchButton
// (commercial, not available): the values are kept; the replacement always paints square corners
// and one flat style.
namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public enum eCornerType
    {
        Square
    }

    public enum eDotNetBarStyle
    {
        Office2007
    }
}
