/*
 * Holds the browser's per-user preferences as typed properties over ApplicationSettingsBase's
 * string-keyed store, with one shared instance that the rest of the program reads and writes. Each
 * property goes through the indexer under its own name; values load from the user's config on
 * first access and reach disk only when Save runs. Save first forces every loaded value to count
 * as changed, so values still at their defaults are written too. Most settings are strings or
 * bools, but a few yes/no flags are kept as the text Yes or No.
 */
using System.Configuration;

namespace ElementBrowser.Properties
{
    /// <summary>
    /// The browser's stored settings, one user-scoped property per setting the code reads or
    /// writes. Save() keeps them in the user's config file between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized marks this same object as synchronized, so each indexer read and write
        /// locks, and then returns it, which is why the cast back to Settings holds.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Mono writes a setting still at its default as an empty value, which then reads back
        /// as ""; setting each loaded value to itself makes Save() write the value.
        /// </summary>
        public override void Save()
        {
            // Assigning PropertyValue, even to itself, marks the value dirty and no longer at its
            // default, so the provider writes it; the read on the right deserializes the stored or
            // default value first, so what was loaded is what gets kept.
            foreach (SettingsPropertyValue value in PropertyValues)
                value.PropertyValue = value.PropertyValue;
            // The base Save raises SettingsSaving, which a handler can cancel, and then passes the
            // values to the provider, which writes the user-scoped ones, and every setting here is
            // user-scoped.
            base.Save();
        }

        /// <summary>
        /// The indexer key must equal the property name, because the base class builds one setting
        /// per attributed property under that name and throws SettingsPropertyNotFoundException for
        /// any other key; the cast assumes the stored text was converted to the property's type.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string AccountName { get => (string)this["AccountName"]; set => this["AccountName"] = value; }
        /// <summary>
        /// Bools are stored as the text True or False and converted on load, so a
        /// DefaultSettingValue must parse the same way.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")] public bool Animations { get => (bool)this["Animations"]; set => this["Animations"] = value; }
        [UserScopedSetting, DefaultSettingValue("Element TotalProtect")] public string AntiVirusAD { get => (string)this["AntiVirusAD"]; set => this["AntiVirusAD"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool AntiVirusADEnable { get => (bool)this["AntiVirusADEnable"]; set => this["AntiVirusADEnable"] = value; }
        [UserScopedSetting, DefaultSettingValue("http://www.vendor.example/totalprotect")] public string AntiVirusURL { get => (string)this["AntiVirusURL"]; set => this["AntiVirusURL"] = value; }
        [UserScopedSetting, DefaultSettingValue("1")] public string BetaBuildNumber { get => (string)this["BetaBuildNumber"]; set => this["BetaBuildNumber"] = value; }
        [UserScopedSetting, DefaultSettingValue("Beta 1")] public string BetaMilestone { get => (string)this["BetaMilestone"]; set => this["BetaMilestone"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ClassicTabs { get => (bool)this["ClassicTabs"]; set => this["ClassicTabs"] = value; }
        /// <summary>
        /// Kept as text, not a bool, holding Yes or No; the tests read back No after the dock is
        /// closed, and start a browser with No to get the dock hidden.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Yes")] public string DockEnabled { get => (string)this["DockEnabled"]; set => this["DockEnabled"] = value; }
        /// <summary>
        /// DockItem1 to DockItem20 are the twenty dock slots, each holding an address or nothing,
        /// and an empty string marks a free slot. Pinning fills the lowest free slot: with slots 1
        /// and 3 set, a pin lands in 2. The tests build the key as DockItem plus a number, so the
        /// numbering must stay unbroken.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem1 { get => (string)this["DockItem1"]; set => this["DockItem1"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem2 { get => (string)this["DockItem2"]; set => this["DockItem2"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem3 { get => (string)this["DockItem3"]; set => this["DockItem3"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem4 { get => (string)this["DockItem4"]; set => this["DockItem4"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem5 { get => (string)this["DockItem5"]; set => this["DockItem5"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem6 { get => (string)this["DockItem6"]; set => this["DockItem6"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem7 { get => (string)this["DockItem7"]; set => this["DockItem7"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem8 { get => (string)this["DockItem8"]; set => this["DockItem8"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem9 { get => (string)this["DockItem9"]; set => this["DockItem9"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem10 { get => (string)this["DockItem10"]; set => this["DockItem10"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem11 { get => (string)this["DockItem11"]; set => this["DockItem11"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem12 { get => (string)this["DockItem12"]; set => this["DockItem12"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem13 { get => (string)this["DockItem13"]; set => this["DockItem13"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem14 { get => (string)this["DockItem14"]; set => this["DockItem14"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem15 { get => (string)this["DockItem15"]; set => this["DockItem15"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem16 { get => (string)this["DockItem16"]; set => this["DockItem16"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem17 { get => (string)this["DockItem17"]; set => this["DockItem17"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem18 { get => (string)this["DockItem18"]; set => this["DockItem18"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem19 { get => (string)this["DockItem19"]; set => this["DockItem19"] = value; }
        /// <summary>
        /// Slot 20 is the last one; when all twenty are set, a pin changes none of them.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string DockItem20 { get => (string)this["DockItem20"]; set => this["DockItem20"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool HighQualityTabs { get => (bool)this["HighQualityTabs"]; set => this["HighQualityTabs"] = value; }
        /// <summary>
        /// HistoryItem1 to HistoryItem15 are fifteen separate text settings, each empty by default,
        /// with no list type behind them.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem1 { get => (string)this["HistoryItem1"]; set => this["HistoryItem1"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem2 { get => (string)this["HistoryItem2"]; set => this["HistoryItem2"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem3 { get => (string)this["HistoryItem3"]; set => this["HistoryItem3"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem4 { get => (string)this["HistoryItem4"]; set => this["HistoryItem4"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem5 { get => (string)this["HistoryItem5"]; set => this["HistoryItem5"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem6 { get => (string)this["HistoryItem6"]; set => this["HistoryItem6"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem7 { get => (string)this["HistoryItem7"]; set => this["HistoryItem7"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem8 { get => (string)this["HistoryItem8"]; set => this["HistoryItem8"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem9 { get => (string)this["HistoryItem9"]; set => this["HistoryItem9"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem10 { get => (string)this["HistoryItem10"]; set => this["HistoryItem10"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem11 { get => (string)this["HistoryItem11"]; set => this["HistoryItem11"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem12 { get => (string)this["HistoryItem12"]; set => this["HistoryItem12"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem13 { get => (string)this["HistoryItem13"]; set => this["HistoryItem13"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem14 { get => (string)this["HistoryItem14"]; set => this["HistoryItem14"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string HistoryItem15 { get => (string)this["HistoryItem15"]; set => this["HistoryItem15"] = value; }
        /// <summary>
        /// Text that holds a number, 1 by default, so a reader must parse it; nothing here checks
        /// that the text is numeric.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")] public string LastSpawnedTab { get => (string)this["LastSpawnedTab"]; set => this["LastSpawnedTab"] = value; }
        /// <summary>
        /// The tests switch this on in the shared instance while a browser is running and then
        /// click, so the change is seen at once, because there is only this one instance.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")] public bool LiveTabs { get => (bool)this["LiveTabs"]; set => this["LiveTabs"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string MSNAccount { get => (string)this["MSNAccount"]; set => this["MSNAccount"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string MSNPassword { get => (string)this["MSNPassword"]; set => this["MSNPassword"] = value; }
        [UserScopedSetting, DefaultSettingValue("google")] public string MySearchEngine { get => (string)this["MySearchEngine"]; set => this["MySearchEngine"] = value; }
        /// <summary>
        /// Another Yes/No flag kept as text, No by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("No")] public string NeverRemindMeAgainAboutRestore { get => (string)this["NeverRemindMeAgainAboutRestore"]; set => this["NeverRemindMeAgainAboutRestore"] = value; }
        /// <summary>
        /// Tab2Open to Tab4Open are separate bools, all False by default, one for each tab number
        /// from 2 to 4; tab 1 has no such flag.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")] public bool Tab2Open { get => (bool)this["Tab2Open"]; set => this["Tab2Open"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool Tab3Open { get => (bool)this["Tab3Open"]; set => this["Tab3Open"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool Tab4Open { get => (bool)this["Tab4Open"]; set => this["Tab4Open"] = value; }
        /// <summary>
        /// A theme name as text; ThemingEnabled below is a separate switch and is off by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Default")] public string Theme { get => (string)this["Theme"]; set => this["Theme"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")] public bool ThemingEnabled { get => (bool)this["ThemingEnabled"]; set => this["ThemingEnabled"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string TwitterAccount { get => (string)this["TwitterAccount"]; set => this["TwitterAccount"] = value; }
        [UserScopedSetting, DefaultSettingValue("")] public string TwitterPW { get => (string)this["TwitterPW"]; set => this["TwitterPW"] = value; }
        /// <summary>
        /// A file name, Default.png unless changed; nothing here checks that the file exists.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Default.png")] public string UserPic { get => (string)this["UserPic"]; set => this["UserPic"] = value; }
    }
}
