/*
 * Keeps three in-memory trails in one lazily created shared instance: a context stack, timed
 * breadcrumbs and timed critical events. It copies them into the "Breadcrumbs" tab of Bugsnag
 * reports. PushContext and RemoveContext set Bugsnag.Context to the newest entry as they go. The
 * trails reach Bugsnag only when WriteBugsnagExtensions is called, and nothing here ever clears
 * them.
 */
using System;
using System.Collections.Generic;
using System.Text;


//adds breadcrumbs and contexts to bugsnag
//breadcrumbs show where your game was in execution prior to hitting an error
//contexts are the current "script" that was running, so a user does 5 things in a row, each of those 5 things has a context
//in the bugsnag event summary we display the last context, and you can view the entire context / breadcrumb history in the events data tab
public class BugsnagExtensions {
	private static BugsnagExtensions _instance;
	private const int _maxBreadcrumbs = 15;
	private const int _maxCriticalEvents = 15;
	private List<string> _context = new List<string>();
	private List<string> _breadcrumbs = new List<string>();
	private List<string> _criticalEvents = new List<string>();
	
	public BugsnagExtensions() {
		
	}

	//Singleton accessor
	public static BugsnagExtensions Instance {
		get {
			if(_instance == null) {
				_instance = new BugsnagExtensions ();
			}
			return _instance;
		}
	}
	
	//Add / remove from context stack
	public void PushContext(string context) {
		// Newest context goes to index 0, so pushing A then B leaves B first.
		_context.Insert (0, context);
		
		Bugsnag.Context = context;
	}
	public void RemoveContext(string context) {
		// Only the first match is removed, which is the most recent push of that name; the next
		// entry, if any, becomes Bugsnag's context again.
		_context.Remove (context);
		
		if(_context.Count > 0) {
			Bugsnag.Context = _context[0];
		} else {
			Bugsnag.Context = "Unknown";
		}
	}	
	
	//Add breadcrumb
	public void LeaveBreadcrumb(string crumb) {		
		_breadcrumbs.Add ("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + crumb);
		
		// Drops the oldest crumb once a sixteenth arrives, so at most 15 are kept; the timestamps
		// carry no date.
		if(_breadcrumbs.Count > _maxBreadcrumbs) {
			_breadcrumbs.RemoveAt(0);
		}
	}
	
	//Add critical events
	public void LeaveCriticalEvent(string criticalEvent) {
		_criticalEvents.Add ("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + criticalEvent);
		
		if(_criticalEvents.Count > _maxCriticalEvents) {
			_criticalEvents.RemoveAt(0);
		}
	}
	
	//Add contexts / breadcrumbs to bugsnag
	public void WriteBugsnagExtensions() {
		StringBuilder sb = new StringBuilder ();
		
		//breadcrumbs
		foreach(var b in _breadcrumbs) {
			sb.Append(b);
			sb.Append(",\n");
		}
		Bugsnag.AddToTab("Breadcrumbs", "Breadcrumbs", sb.ToString ());
		sb.Remove (0, sb.Length);
		
		//context
		foreach(var c in _context) {
			sb.Append(c);
			sb.Append(" | ");
		}
		Bugsnag.AddToTab("Breadcrumbs", "Context Stack", sb.ToString ());
		sb.Remove (0, sb.Length);
		
		//critical events
		foreach(var c in _criticalEvents) {
			sb.Append(c);
			sb.Append(",\n");
		}
		Bugsnag.AddToTab ("Breadcrumbs", "Critical Events", sb.ToString ());
	}
}
