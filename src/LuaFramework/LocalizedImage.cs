/*
 * Swaps an Image's sprite between a Traditional Chinese setting and a Japanese setting, following
 * the language the base class chose. InitSettings fills any missing setting with the Image's
 * current sprite. UpdateGUIComponent then writes the selected setting's sprite back to the Image.
 * There is no English setting, so English uses the Japanese sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace LuaFramework
{
    [AddComponentMenu("UI/Extensions/GUIWidgets/LocalizedImage"), ExecuteInEditMode]
    public class LocalizedImage : LocalizedGUIBase
    {
        [Serializable]
        public class LocalizedImageSetting
        {
            public Sprite localizedImage;
        }

        public LocalizedImageSetting traditionalChineseLanguage;
        public LocalizedImageSetting japaneseLanguage;

        private void GUIComponentToSetting(LocalizedImageSetting setting, Image image)
        {            
            setting.localizedImage = image.sprite;
        }

        private void SettingToGUIComponent(LocalizedImageSetting setting, Image image)
        {           
            
            image.sprite = setting.localizedImage;
            // Resizes the RectTransform to the sprite's pixel size, so language sprites with
            // different dimensions are not stretched to one size.
            image.SetNativeSize();
        }

        protected override void InitSettings()
        {
            Image image = this.GetComponent<Image>();
            // Only null settings are created, so values assigned in the inspector survive. Without
            // an Image component, the new setting keeps a null sprite.
            if (this.traditionalChineseLanguage == null)
            {
                this.traditionalChineseLanguage = new LocalizedImageSetting();
                if (image != null) GUIComponentToSetting(this.traditionalChineseLanguage, image);
            }
            if (this.japaneseLanguage == null)
            {
                this.japaneseLanguage = new LocalizedImageSetting();
                if (image != null) GUIComponentToSetting(this.japaneseLanguage, image);
            }
        }
       
        protected override void UpdateGUIComponent()
        {
            Image image = this.GetComponent<Image>();
            if (image != null)
            {
                // English and Japanese both reach the else branch.
                if (this.previewInEditor == Language.TraditionalChinese) SettingToGUIComponent(this.traditionalChineseLanguage, image);
                else SettingToGUIComponent(this.japaneseLanguage, image);
            }
        }
       
    }
}
