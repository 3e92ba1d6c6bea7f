/*
 * Declares the delegate types that worker-thread code passes to the form so UI updates can run on
 * the UI thread, and the TWEETS_MODE values stored in the form's integer tweets_mode field. It
 * also holds the Win32 list-view constants and a SendMessage import used to switch a ListView to
 * double buffering. Each delegate's signature must match the form method it wraps exactly, or
 * building the delegate fails.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace twitterapitest
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		//*****************************
		//* スレッドから UI 更新を呼ぶためのデリゲート
		//*****************************
		delegate int TimeLineAddListDelegate(ListView lv, ArrayList list, bool notify, out int n, int max);
		delegate void TabPageCaptionDelegate(int tab_idx);
		delegate void SetNotifyIconInfoDelegate(string text, int count);
		delegate void UpdateUserListDelegate(ArrayList statuses);
		delegate void MyStatusUpdateDelegate(Twitter.TwitterUser u);
		delegate void LastMyStatusTextDelegate(string text);
		delegate void UpdateApiLimitDelegate(int count, int limit, double reset);
		delegate void UpdateServerStatusDelegate(int code);
		delegate void UpdateTimeLineFollowStatusDelegate(ListView lv);
		delegate int DirectMessageAddListDelegate(ListView lv, ArrayList dms, bool notify);
		delegate void DirectMessageAddList2Delegate(ListView lv, Twitter.TwitterDirectMessage dm, bool notify);
		delegate void UpdateFollowStatusDelegate(TwitterUserData.TwitterUserList changed);
		/// <summary>
		/// Reusable for any parameterless form method that a thread needs to run on the UI thread.
		/// </summary>
		delegate void VoidDelegate();
		delegate void MessageRemoveDelegate(string user_id, string id);
		delegate void EventDataAddListDelegate(ListView lv, TwitterTimeLine.EventStack.EventData ev, int max);
		delegate void FavoritesFromYouDelegate(string status_id, bool setfav);
		delegate void SyncUserStatusFromUserInfoDelegate(Twitter.TwitterUser u);
		delegate void SyncUserListItemDelegate(TwitterUserData.TwitterUserList list, string id, bool sync_tl);
		delegate void UpdateFollowingCountDelegate(int delta);
		delegate void StatusbarUpdateDelegate(string text);
		delegate void BaloonTextUpdateDelegate(string title, string text);
		delegate void ReplaceMyIconImageDelegate(System.Drawing.Image img);

		//*****************************
		//* 発言モード (tweets_mode の値)
		//*****************************
		enum TWEETS_MODE
		{
			/// <summary>
			/// tweets_mode is an int, so comparisons cast these values, as the drag-and-drop
			/// handler does with (Int32)TWEETS_MODE.MODE_TWITTERPIC.
			/// </summary>
			MODE_NORMAL = 0,		// 通常の発言
			MODE_TWITTERPIC = 4		// 画像付き投稿 (フッタなし)
		}

		//*****************************
		//* ListView のダブルバッファ設定
		//*****************************
		private const int LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1036;
		/// <summary>
		/// Standard Win32 values: the messages that read and write a list view's extended style,
		/// and the style bit that turns on double buffering.
		/// </summary>
		private const int LVM_GETEXTENDEDLISTVIEWSTYLE = 0x1037;
		private const int LVS_EX_DOUBLEBUFFER = 0x00010000;

		/// <summary>
		/// Holds the user32 SendMessage import so native calls stay apart from the form's own
		/// members.
		/// </summary>
		internal static class NativeMethods
		{
			[DllImport("user32.dll")]
			internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
		}
	}
}
