/*
 * Runs a callback once after a quiet period: each DoAction call restarts a one-shot timer, so with
 * the default 200 ms, calls at 0 and 150 ms run the callback once at 350 ms.
 */
using System;
using System.Reflection;
using System.Threading;

namespace belneVik.SDK.Model
{
	public class DelayAction
	{
		public int DelayMilliseconds
		{
			get
			{
				return this.delayInMilliseconds;
			}
			set
			{
				this.delayInMilliseconds = value;
			}
		}

		public DelayAction(Action action)
		{
			this.callbackMethod = action.Method;
			if (action.Target != null)
			{
				// Only an instance callback has a target to hold; a static one is invoked without one.
				this.targetReference = new WeakReference<object>(action.Target);
			}
			this.timer = new Timer(new TimerCallback(this.OnTimerElapsed));
		}

		private void OnTimerElapsed(object? state)
		{
			this.CancelAction();
			object? target = null;
			// The weak reference keeps a pending delay from holding the callback's object alive;
			// once that object is collected, the timer fires without calling anything.
			if (this.targetReference == null || this.targetReference.TryGetTarget(out target))
			{
				this.callbackMethod.Invoke(target, null);
			}
		}

		public void DoAction()
		{
			this.CancelAction();
			this.timer.Change(this.DelayMilliseconds, -1);
		}

		public void CancelAction()
		{
			this.timer.Change(-1, -1);
		}

		private int delayInMilliseconds = 200;

		private readonly WeakReference<object>? targetReference;

		private readonly Timer timer;

		private readonly MethodInfo callbackMethod;
	}
}
