/*
 * Runs registered cleanup handlers when the current application domain unloads or the process
 * exits. One instance, created by the static constructor, subscribes to both events; AddHandler
 * pushes handlers onto the inherited stack, and SingletonDomainUnload invokes each one, both under
 * one shared lock.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Collections;

namespace CrtImplementationDetails
{
internal class ModuleUninitializer : System.Collections.Stack
{
	private static System.Object @lock;
	
	internal static ModuleUninitializer _ModuleUninitializer;
	[SecuritySafeCritical()]
	internal void AddHandler( System.EventHandler handler)
	{
		// Monitor.Enter sets lockTaken only once the lock is acquired, so the finally block
		// releases only a lock this thread holds.
		bool lockTaken = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			System.Threading.Monitor.Enter(@lock, ref lockTaken);
			// Prepares the handler ahead of time so it can run inside the constrained region at
			// unload.
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
			this.Push(handler);
		}
		finally
		{
			if(lockTaken)
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}
	}

	[SecurityCritical()]
    static ModuleUninitializer() {@lock = new object(); _ModuleUninitializer = new ModuleUninitializer(); }
	[SecuritySafeCritical()]
	private ModuleUninitializer() 
	{
		System.EventHandler eventHandler = new System.EventHandler(SingletonDomainUnload);
		System.AppDomain.CurrentDomain.DomainUnload += eventHandler;
		System.AppDomain.CurrentDomain.ProcessExit += eventHandler;
	}

	[System.Runtime.ConstrainedExecution.PrePrepareMethod]
	[SecurityCritical()]
   	private void SingletonDomainUnload(System.Object source, System.EventArgs arguments)
	{
		bool lockTaken = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			System.Threading.Monitor.Enter(@lock, ref lockTaken);

			System.Collections.IEnumerator enumerator= this.GetEnumerator();
			try
			{
				// Stack enumeration runs from the top, so handlers added as A then B are invoked
				// as B then A.
				while(enumerator.MoveNext())
					((System.EventHandler)enumerator.Current).Invoke(source, arguments);

			}
			finally
			{
				System.IDisposable disposable= enumerator as System.IDisposable;
				if(disposable != null)
					disposable.Dispose();
			 }
		}
		finally
		{
			if(lockTaken)
			{
				System.Threading.Monitor.Exit(@lock);
			}
		}
	}
}
}
