/*
 * Gives the passed button and every extra button the same minimum width, equal to the widest one's
 * current width.
 */
namespace ButtonExtensions
{
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.DXErrorProvider;
  using DevExpress.XtraEditors.Repository;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;

  internal static class ButtonGroupExtensions
  {

    public static void MatchButtonWidths(this BaseButton button, params BaseButton[] buttons)
    {
      // The extended button is appended to the params ones, so the list never is empty and Max
      // cannot throw.
      List<BaseButton> list = buttons.Append<BaseButton>(button).ToList<BaseButton>();
      int maxWidth = list.Select<BaseButton, int>((b) => b.Width).Max();

      list.ForEach((b) =>
      {
        // A height of 0 leaves the minimum height free; buttons 80 and 120 wide both get a minimum
        // width of 120.
        b.MinimumSize = new Size(maxWidth, 0);
      });
    }

  }
}
