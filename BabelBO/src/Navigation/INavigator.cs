/*
 * Moves between views by name. Call takes the next view's name, HistoryStepBack steps back, and
 * SetMark, HasReturnMark and BackToLastMark work with a remembered point. Previous exposes the
 * earlier IBabelView.
 */
using Vallalor.Babel.View;

namespace Vallalor.Babel.Navigation
{
	public interface INavigator
	{
		IBabelView Previous { get; }
		EnterActionHandler EnterHandler { set; }
		EscapeActionHandler EscapeHandler { get; set; }

		void Call(string nextView);
		void HistoryStepBack();
		void SetMark();
		bool HasReturnMark();
		void BackToLastMark();
		void CollectGarbage();
		void Shutdown();
		void RefreshView();
		void SetWaitCursor(bool show);
		void SetPowerManagement(bool enable);
		bool ForceUpdate { get; set; }
		string ActionText { get; set; }
		string FormTitle { get; set; }

		bool SessionBroken { set; }
	}
}
