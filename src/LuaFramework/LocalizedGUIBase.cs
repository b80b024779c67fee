/*
 * Chooses a display language from AppConst.AppLanguage when the component wakes, then lets
 * subclasses copy values from their GUI component (InitSettings) and write the chosen language's
 * values back to it (UpdateGUIComponent). Awake sets the language before InitSettings runs.
 * OnEnable applies the values only the first time the component is enabled, and OnValidate
 * reapplies them whenever Unity validates the component.
 */
using System;
using UnityEngine;

namespace LuaFramework
{
    public class LocalizedGUIBase : MonoBehaviour
    {

        /// <summary>
        /// Set after the first OnEnable, so disabling and re-enabling the component does not
        /// reapply the settings.
        /// </summary>
        private bool inited;

        public Language previewInEditor = Language.Japanese;

        public enum Language
        {
            Japanese,
            TraditionalChinese,
            English,
        }

        protected virtual void InitSettings()
        {
            // This method should be overriden to cache values from the GUI component.
        }

        protected virtual void UpdateGUIComponent()
        {
            // This method should be overriden to set values to the GUI component.
        }

        void Awake()
        {
            // "tc" selects TraditionalChinese and "en" selects English. Any other value falls back
            // to Japanese, so the value serialized in previewInEditor is always replaced here.
            if (AppConst.AppLanguage.Equals("tc"))
            {
                previewInEditor = Language.TraditionalChinese;                
            } 
            else if (AppConst.AppLanguage.Equals("en"))
            {
                previewInEditor = Language.English;
            }
            else
            {
                previewInEditor = Language.Japanese;
            }            
            this.InitSettings();
        }

        void OnEnable()
        {
            if (!inited)
            {
                UpdateGUIComponent();
                inited = true;
            }
        }

        void OnValidate()
        {
            UpdateGUIComponent();
        }
    }
}
