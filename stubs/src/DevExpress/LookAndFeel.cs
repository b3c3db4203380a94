// Stands in for DevExpress skins (DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.UserSkins), which can't be had here.
// The stand-in controls draw as plain Windows Forms controls: a skin is only remembered by name.
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; private set; } = "";

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }

    public static class LookAndFeelHelper
    {
        /// <summary>Nothing is skinned, so there is nothing to repaint.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }

        public static void EnableFormSkins()
        {
            FormSkinsEnabled = true;
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>The stand-in has no skin art to register.</summary>
        public static void Register()
        {
        }
    }
}
