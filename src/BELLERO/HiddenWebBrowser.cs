/*
 * A WebBrowser that suppresses script errors and blocks new windows, and can load a page
 * synchronously. NavigateAndWait pumps the message loop with Application.DoEvents until
 * DocumentCompleted for the top-level Url sets the done flag. It throws TimeoutException once
 * Timeout passes; the default is ten seconds.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
	public class HiddenWebBrowser : WebBrowser
	{
		bool done;

		public TimeSpan Timeout {
			get {return timeout;}
			set {timeout = value;}
		}
		TimeSpan timeout = new TimeSpan(0,0,10);
		
		public HiddenWebBrowser() {
			ScriptErrorsSuppressed = true;
		}
		
		public void NavigateAndWait(string url) {
			Navigate(url);
			done = false;
			DateTime start = DateTime.Now;
			
			while (! done) {
				if (DateTime.Now - start > timeout) {
					throw new System.TimeoutException();
				}
				Application.DoEvents();
			}
		}
		
		protected override void OnDocumentCompleted (WebBrowserDocumentCompletedEventArgs e)
		{
			// sample code converted from C++ uses subframe.
			// but our program does not have it.
			if (e.Url == Url) {
				done = true;
			}
		}

		protected override void OnNewWindow (System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
		}
	}
}
