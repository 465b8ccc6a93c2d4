namespace Munka
{
	/// <summary>
	/// Description of DataRecord.
	/// </summary>
	public class DataRecord
	{
		// Ebbe a változóban tárolom a munka nevét
		private string Work;
		
		// Ebbe a változóban tárolom a munka kezdetének idejét
		private string Start;
		
		// Ebbe a változóban tárolom a munka leírását
		private string Desc;
		
		/// <summary>
		/// Konstruktor
		/// 
		/// A DataRecord osztállyal hozom létre az aktulis munka rekordot
		/// </summary>
		public DataRecord()
		{
		}
		
		/// <summary>
		/// WorkName
		/// 
		/// A munka nevének eltárolása
		/// </summary>
		public string WorkName {
			// Visszaadjuk a tárolt munka nevét.
			get { return Work;}
			
			// A value értékét eltároljuk a Work változóba.
			set { Work = value;}
		}
		
		/// <summary>
		/// StartTime
		/// 
		/// A StartTime-nak a közben amikor szükséges az eltárolása illetve visszaadása
		/// </summary>
		public string StartTime {
			// Visszaadjuk a tárolt kezdési időt.
			get { return Start;}
			
			// A value értékét eltároljuk a Start változóba.
			set { Start = value;}
		}
		
		/// <summary>
		/// Description
		/// 
		/// A leírásnak a kezelése , illetve a visszaadása
		/// </summary>
		public string Description {
			// Visszaadjuk a tárolt leírást.
			get { return Desc;}
			
			// A value értékét eltároljuk a Desc változóba.
			set { Desc = value;}
		}
	}
}
