/*
 * Keeps per-language dialog titles and button captions for a WebGLNativeInputField on the same
 * object and pushes the chosen set onto it. InitSettings creates any missing language setting,
 * seeding it from the component's current captions. UpdateGUIComponent then copies the set picked
 * by previewInEditor back onto the component.
 */
using UnityEngine;
using System;

namespace LuaFramework {
	[AddComponentMenu("UI/Extensions/GUIWidgets/LocalizedWebGLNativeInputField")]
	[ExecuteInEditMode]
	public class LocalizedWebGLNativeInputField : LocalizedGUIBase {
		public LocalizedWebGLNativeInputFieldSetting traditionalChineseLanguage;
		public LocalizedWebGLNativeInputFieldSetting japaneseLanguage;

		void GUIComponentToSetting(LocalizedWebGLNativeInputFieldSetting setting, WebGLNativeInputField inputField) {
			setting.localizedDialogTitle = inputField.m_DialogTitle;
			setting.localizedDialogOkBtn = inputField.m_DialogOkBtn;
			setting.localizedDialogCancelBtn = inputField.m_DialogCancelBtn;
		}

		void SettingToGUIComponent(LocalizedWebGLNativeInputFieldSetting setting, WebGLNativeInputField inputField) {
			inputField.m_DialogTitle = setting.localizedDialogTitle;
			inputField.m_DialogOkBtn = setting.localizedDialogOkBtn;
			inputField.m_DialogCancelBtn = setting.localizedDialogCancelBtn;
		}

		protected override void InitSettings() {
			WebGLNativeInputField inputField = GetComponent<WebGLNativeInputField>();

			// Existing settings are kept and only a null one is created. If the component is
			// missing, the new setting keeps the class defaults.
			if (traditionalChineseLanguage == null) {
				traditionalChineseLanguage = new LocalizedWebGLNativeInputFieldSetting();
				if (inputField != null) {
					GUIComponentToSetting(traditionalChineseLanguage, inputField);
				}
			}
                        
			if (japaneseLanguage == null) {
				japaneseLanguage = new LocalizedWebGLNativeInputFieldSetting();
				if (inputField != null) {
					GUIComponentToSetting(japaneseLanguage, inputField);
				}
			}
		}

		protected override void UpdateGUIComponent() {
			WebGLNativeInputField inputField = GetComponent<WebGLNativeInputField>();
			if (inputField != null) {
				// Any preview language other than TraditionalChinese shows the Japanese set.
				if (previewInEditor == Language.TraditionalChinese) {
					SettingToGUIComponent(traditionalChineseLanguage, inputField);
				} else {
					SettingToGUIComponent(japaneseLanguage, inputField);
				}
			}
		}

		[Serializable]
		public class LocalizedWebGLNativeInputFieldSetting {
			/// <summary>
			/// These defaults remain only when no input field was present to seed from.
			/// </summary>
			public string localizedDialogTitle = "Input Text";
			public string localizedDialogOkBtn = "OK";
			public string localizedDialogCancelBtn = "Cancel";
		}
	}
}
