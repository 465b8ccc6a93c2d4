using System;
using System.Windows.Forms;

namespace Munka
{
	/// <summary>
	/// Description of NumericUpDnWithUpDnBtnEventHandlers.
	/// </summary>
	public class NumericUpDnWithUpDnBtnEventHandlers : NumericUpDown
	{
		private bool IsChanged = false; // Az értékek változását tárolja
		public NumericUpDnWithUpDnBtnEventHandlers()
		{
		}
		
		/// <summary>
		/// Ha felülbíráljuk az UpButton gombot vagy a DownButton gombot akkor e a két esemény bekövetkezhet.
		/// Az eseményt kiváltó gomb a kattintásától függ.
		/// </summary>
		public override void DownButton()
		{
			try
			{
				// Subscriber exceptions are caught and written to the console, so a failing
				// handler never stops the value from stepping.
				OnDownButtonClicked(new EventArgs()); 
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
			
			// Set by the buttons only; nothing here resets it, so the owner clears it through
			// IsValueChanged.
			IsChanged = true;
			// Wraps instead of stopping: with Minimum 0 and Maximum 59, Down at 0 gives 59. Steps
			// by 1, not by Increment.
			if(base.Value == base.Minimum)
				base.Value = base.Maximum;
			else
				base.Value--;
		}
		
		public override void UpButton()
		{
			try
			{
				OnUpButtonClicked(new EventArgs());
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
			
			IsChanged = true;
			// Up at Maximum returns to Minimum, for example 59 becomes 0.
			if(base.Value == base.Maximum)
				base.Value = base.Minimum;
			else
				base.Value++;
		}
		
		/// <summary>
		/// Az Up gomb kattintása
		/// </summary>
		public event EventHandler UpButtonClicked;
		
		/// <summary>
		/// Down gomb kattintása
		/// </summary>
		public event EventHandler DownButtonClicked;
		
		public void OnUpButtonClicked(EventArgs e)
		{
			// Copies the delegate so a concurrent unsubscribe between the null check and the call
			// cannot cause a null call.
			EventHandler handler = UpButtonClicked;
			if(handler != null)
				handler(this, e);
		}
		
		public void OnDownButtonClicked(EventArgs e)
		{
			EventHandler handler = DownButtonClicked;
			if(handler != null)
				handler(this, e);
		}
		
		public bool IsValueChanged
		{
			get {return IsChanged;}
			set {IsChanged = value;}
		}
	}
}
