/*
 * Stores text, font, style, size and line spacing for Traditional Chinese, Japanese and English,
 * and applies one of them to a Text component. InitSettings copies the Text's current values into
 * each setting that is null, so a fresh component starts with three identical entries.
 * UpdateGUIComponent writes the entry that matches previewInEditor into the Text.
 * ExecuteInEditMode, together with the base class's OnValidate, lets the Text refresh while it is
 * being edited.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace LuaFramework
{
    [AddComponentMenu("UI/Extensions/GUIWidgets/LocalizedText"), ExecuteInEditMode]     
    public class LocalizedText : LocalizedGUIBase
    {
        [Serializable]
        public class LocalizedTextSetting
        {
            /// <summary>
            /// These defaults ("Undefined", size 14, spacing 1.0) stay only when a setting is
            /// created without a Text to copy from.
            /// </summary>
            [Multiline(2)]
            public string localizedText = "Undefined";
            public Font localizedFont;
            public FontStyle localizedFontStyle;            
            public int localizedFontSize = 14;
            public float localizedLineSpacing = 1.0f;
        }

        public LocalizedTextSetting traditionalChineseLanguage;
        public LocalizedTextSetting japaneseLanguage;
        public LocalizedTextSetting englishLanguage;

        // Use this flag when you have to change only the font without changing the text,
        // e.g. fonts for Arabic or Chinese, with a GUI Text that is populated from another script.
        public bool useLocalizedText = true; 

        private void GUIComponentToSetting(LocalizedTextSetting setting, Text text)
        {
            setting.localizedText = text.text;
            setting.localizedFont = text.font;
            setting.localizedFontStyle = text.fontStyle;
            setting.localizedFontSize = text.fontSize;
            setting.localizedLineSpacing = text.lineSpacing;
        }

        private void SettingToGUIComponent(LocalizedTextSetting setting, Text text)
        {
            // With useLocalizedText off, the Text's string is left for other code to fill, while
            // the font, style, size and spacing still change per language.
            if (this.useLocalizedText)
                text.text = setting.localizedText;
            // A null font is skipped, so the Text keeps its current font. Style, size and spacing
            // are always written, even when they are the defaults.
            if (setting.localizedFont != null)
                text.font = setting.localizedFont;
            text.fontStyle = setting.localizedFontStyle;
            text.fontSize = setting.localizedFontSize;
            text.lineSpacing = setting.localizedLineSpacing;
        }

        protected override void InitSettings()
        {
            Text text = this.GetComponent<Text>();
            // Each language is checked separately, so one missing entry is filled without touching
            // entries already set in the inspector.
            if (this.traditionalChineseLanguage == null)
            {
                this.traditionalChineseLanguage = new LocalizedTextSetting();
                if (text != null) GUIComponentToSetting(this.traditionalChineseLanguage, text);
            }
            if (this.japaneseLanguage == null)
            {
                this.japaneseLanguage = new LocalizedTextSetting();
                if (text != null) GUIComponentToSetting(this.japaneseLanguage, text);
            }
            if (this.englishLanguage == null)
            {
                this.englishLanguage = new LocalizedTextSetting();
                if (text != null) GUIComponentToSetting(this.englishLanguage, text);
            }
        }       
        
        protected override void UpdateGUIComponent()
        {

            Text text = this.GetComponent<Text>();
            if (text != null)
            {
                // Any language other than TraditionalChinese or English, including Japanese, uses
                // the Japanese setting.
                if (this.previewInEditor == Language.TraditionalChinese) SettingToGUIComponent(this.traditionalChineseLanguage, text);
                else if(this.previewInEditor == Language.English) SettingToGUIComponent(this.englishLanguage, text);
                else SettingToGUIComponent(this.japaneseLanguage, text);
            }
        }
        
    }
}
