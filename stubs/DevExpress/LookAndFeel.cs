// Stand-in for DevExpress (look and feel, skins), written for this project. Values are only held.
using System.Collections.Generic;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public string SkinName { get; set; } = "Standard";
        public bool UseWindowsXPTheme { get; set; }

        /// <summary>
        /// The third argument is ignored here; DevExpress also stores it as UseDefaultLookAndFeel.
        /// </summary>
        public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel)
        {
            Style = style;
            UseWindowsXPTheme = useWindowsXPTheme;
        }
    }

    /// <summary>Component that edits the application-wide look and feel.</summary>
    public class DefaultLookAndFeel : System.ComponentModel.Component
    {
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged() { }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }

        public string SkinName { get; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();

        public List<SkinContainer> Skins { get; } = new List<SkinContainer>();

        /// <summary>
        /// Empty here; in DevExpress it turns on skinned form title bars and borders.
        /// </summary>
        public static void EnableFormSkins() { }

        public static void EnableMdiFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>Adds to the skin list the one skin the code names (Appearance's "Glass Oceans").</summary>
        public static void Register()
        {
            if (!DevExpress.Skins.SkinManager.Default.Skins.Exists(s => s.SkinName == "Glass Oceans"))
                DevExpress.Skins.SkinManager.Default.Skins.Add(new DevExpress.Skins.SkinContainer("Glass Oceans"));
        }
    }
}
