/*
 * A Widget subclass that adds nothing of its own to Widget.
 */
using eeGames.Widget;

public class SettingPanelW : Widget
{
}
