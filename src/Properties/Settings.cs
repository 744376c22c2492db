/*
 * Before each settings save, reassigns Ninshou to itself so that its current collection is
 * written.
 */
namespace Hyakunin.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
            // Subscribed in the constructor so that every instance gets the handler.
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
            // Mono は要素だけを書き換えた StringCollection を空で保存するため、設定し直して保存させる
            this.Ninshou = this.Ninshou;
        }
    }
}
