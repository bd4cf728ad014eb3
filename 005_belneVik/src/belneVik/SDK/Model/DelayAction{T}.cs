using System;
using System.Reflection;
using System.Threading;

namespace belneVik.SDK.Model
{
	/// <summary>
	/// Debounces calls: each DoAction restarts the delay, so only the last parameter within the
	/// window is delivered.
	/// </summary>
	public class DelayAction<T>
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

		public DelayAction(Action<T> action)
		{
			this.delayInMilliseconds = 200;
			// Only a weak reference to the target is held, so this does not keep the subscriber
			// alive; once it is collected the callback is skipped. A static callback has no target.
			this.callbackMethod = action.Method;
			if (action.Target != null)
			{
				this.targetReference = new WeakReference<object>(action.Target);
			}
			this.timer = new Timer(new TimerCallback(this.OnTimerElapsed));
		}

		private void OnTimerElapsed(object? state)
		{
			// Stopping the timer first makes the one-shot firing final until the next DoAction.
			this.CancelAction();
			object? target = null;
			if (this.targetReference == null || this.targetReference.TryGetTarget(out target))
			{
				// The parameter, null included, is passed as the one argument of the one-parameter
				// method.
				this.callbackMethod.Invoke(target, new object?[] { this.pendingParameter });
			}
		}

		public void DoAction(T param)
		{
			this.pendingParameter = param;
			this.CancelAction();
			// Period -1 makes the timer fire once.
			this.timer.Change(this.DelayMilliseconds, -1);
		}

		public void CancelAction()
		{
			this.timer.Change(-1, -1);
		}

		private int delayInMilliseconds;

		private readonly WeakReference<object>? targetReference;

		private readonly Timer timer;

		private readonly MethodInfo callbackMethod;

		private T? pendingParameter;
	}
}
