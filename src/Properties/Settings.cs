/*
 * Adds a save hook to the generated settings class: just before each save, every loaded setting
 * value is assigned back to itself, so each one is written with its current value.
 */
using System.Configuration;

namespace IGSDataDownloader.Properties {
    
    // 通过此类可以处理设置类的特定事件:
    //  在保存设置值之前引发 SettingsSaving 事件。
    internal sealed partial class Settings {
        
        public Settings() {
            // Attached in the constructor, so Settings.Default has the handler before any Save
            // call.
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono 保存时把仍为默认值、未经修改的设置写成空值；重新赋值后每项都按当前值保存。
            foreach (SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
        }
    }
}
