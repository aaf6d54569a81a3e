/*
 * Base class for chainable LeanTween wrappers: play runs the subclass's tween, and finishCallback
 * notifies the internal composite hook first, then the user's hook.
 */
using UnityEngine;

public abstract class LTBaseAnimation
	{
		public LTCallback _finishCallback;
		public GameObject target;
		protected abstract void internalPlay ();

		public void play(){
			internalPlay();
		}

		public static void cancel(GameObject obj){
			LeanTween.cancel (obj);
		}

		public LTCallback _finishCallBackForUser;
		/// <summary>
		/// Composites such as the sequence, spawn and repeat wrappers overwrite _finishCallback on
		/// their children, so user code should attach to _finishCallBackForUser instead.
		/// </summary>
		public void finishCallback(){
			if (_finishCallback != null) {
				_finishCallback ();
			}
			if (_finishCallBackForUser != null) {
				_finishCallBackForUser ();
			}
		}


	}
