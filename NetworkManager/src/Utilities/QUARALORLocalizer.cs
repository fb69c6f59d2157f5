/*
 * Supplies DevExpress message-box button captions through Translator, so Cancel, Ok, No and Yes
 * follow the loaded translation table. Every other string id falls back to the base localizer's
 * text.
 */
using DevExpress.XtraEditors.Controls;

namespace NetworkManager.Utilities
{
	class QUARALORLocalizer : Localizer
	{
		public override string GetLocalizedString(StringId id)
		{
			switch (id)
			{
				case StringId.XtraMessageBoxCancelButtonText: return Translator.TR("Cancel"); 
				case StringId.XtraMessageBoxOkButtonText: return Translator.TR("Ok");
				case StringId.XtraMessageBoxNoButtonText: return Translator.TR("No");
				case StringId.XtraMessageBoxYesButtonText: return Translator.TR("Yes");
			}
			return base.GetLocalizedString(id);
		}
	}
}
