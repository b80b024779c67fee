/*
 * Base proxy for the Java listener interface named in its constructor. Every callback does nothing
 * by default, and the internal constructor limits subclasses to this assembly.
 */
using UnityEngine;

namespace RennoTra
{
	public class ActivityListener : AndroidJavaProxy
	{
		internal ActivityListener() : base("com.tw.rennotra.hime2.android.ExActivityListener") { }

		public virtual void onInitSDK(string errormsg) { }
		public virtual void onLogin(int errorcode, string errormsg, string openid, string userid, string nickname, string name, string loid, string token){ }
		public virtual void onLogout(string errorresult,string errormsg){ }
		public virtual void onBindAccount(int errorcode, string errormsg, string openid, string userid, string nickname, string name, string loid, string token) { }
	}
}
