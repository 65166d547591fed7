#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace DorsaVo.Common.Ux
{
/// <summary>
/// GUI's are dumb. Especially when it comes to anything that can block the UIThread. YOU WILL run into problems
/// when your background thread tries to update the cursor on a box. To avoid the exceptions, and possibly any deadlocks (totally unknown)
/// my recommendation is to go through this cursor class instead when you are updating cursor states (including butthere)
/// </summary>
public class CursorStack
{
	private Cursor currentCursor;

	private Control owner;
	private Stack<Cursor> stack;

	public CursorStack(Control owner)
	{
		stack = new Stack<Cursor>();
		this.owner = owner;
		currentCursor = Cursors.Default;
	}

	public bool IsEmpty
	{
		get { return stack.Count == 0; }
	}

	public void Clear()
	{
		stack.Clear();
		currentCursor = Cursors.Default;
		SetOwnerCursor(currentCursor);
	}

	/// <summary>
	/// Pop the cursor that is currently being set.
	/// </summary>
	public void Pop()
	{
		// Popping an empty stack falls back to the Default cursor instead of throwing.
		if (!IsEmpty)
		{
			currentCursor = stack.Peek();
			Cursor cursor = stack.Pop();
		}
		else
			currentCursor = Cursors.Default;
		SetOwnerCursor(currentCursor);
	}

	public void Push(Cursor cursor)
	{
		// The stack holds cursors being replaced, not the one shown, so each Pop restores the
		// cursor from before its matching Push.
		stack.Push(currentCursor);
		currentCursor = cursor;
		SetOwnerCursor(cursor);
	}

	public void PushWait()
	{
		Push(Cursors.WaitCursor);
	}

	/// <summary>
	/// Get the cursor that is currently being set.
	/// </summary>
	private Cursor Peek()
	{
		if (!IsEmpty)
			return stack.Peek();
		return null;
	}

	private void SetCursor(Control owner, Cursor cursor)
	{
		owner.Cursor = cursor;
	}


	private void SetOwnerCursor(Cursor cursor)
	{
		// Invoke blocks the background thread until the UI thread has set the cursor.
		if (owner.InvokeRequired)
			owner.Invoke(new Action<Control, Cursor>(delegate(Control dOwner, Cursor dCursor) { dOwner.Cursor = dCursor; }),
				owner,
				cursor);
		else
			owner.Cursor = cursor;
	}
}
}
