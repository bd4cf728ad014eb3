using System;
using System.Reflection;
using System.Threading;

namespace belneVik.SDK.Model
{
	/// <summary>
	/// Parameterless debounce: repeated DoAction calls within the delay, 200 ms by default,
	/// collapse into one callback.
	/// </summary>
	public class DelayAction
	{
		public int DelayMilliseconds
		{
			get
			{
				return this.delayInMilliseconds2;
			}
			set
			{
				this.delayInMilliseconds2 = value;
			}
		}

		public DelayAction(Action action)
		{
			this.callbackMethod2 = action.Method;
			bool flag = action.Target != null;
			bool flag2 = flag;
			if (flag2)
			{
				// Only an instance callback has a target to hold; a static one is invoked without one.
				this.targetReference2 = new WeakReference<object>(action.Target!);
			}
			this.timer2 = new Timer(new TimerCallback(this.OnTimerElapsed));
		}

		private void OnTimerElapsed(object? state)
		{
			this.CancelAction();
			object? target = null;
			if (this.targetReference2 == null || this.targetReference2.TryGetTarget(out target))
			{
				this.callbackMethod2.Invoke(target, null);
			}
		}

		public void DoAction()
		{
			this.CancelAction();
			// Restarts the one-shot countdown, so calls 100 ms apart keep postponing the callback.
			this.timer2.Change(this.DelayMilliseconds, -1);
		}

		public void CancelAction()
		{
			// A due time of -1 disables the timer without disposing it.
			this.timer2.Change(-1, -1);
		}

		private int delayInMilliseconds2 = 200;

		private readonly WeakReference<object>? targetReference2;

		private readonly Timer timer2;

		private readonly MethodInfo callbackMethod2;
	}
}
