using System;

namespace Munka
{
	/// <summary>
	/// Description of WorkEntry.
	/// </summary>
	public struct WorkEntry : IEquatable<WorkEntry>
	{
		/// <summary>
		/// Equality uses only this flag: any two entries built with the constructor are equal,
		/// whatever their times or names. Only default(WorkEntry), where it is 0, differs.
		/// </summary>
		private int member;
		public DateTime StartTime;
		public DateTime EndTime;
		public long WorkTime;
		public string WorkName;
		public string WorkDescription;
		
		public WorkEntry(DateTime Start, DateTime End, long Time,string Name,string Description)
		{
			StartTime = Start;
			EndTime = End;
			WorkTime = Time;
			WorkName = Name;
			WorkDescription = Description;
			member = 1;
		}
		
		public override bool Equals(object obj)
		{
			if(obj is WorkEntry) return Equals((WorkEntry)obj);
			else return false;
		}
		
		public bool Equals(WorkEntry other)
		{
			return member.Equals(other.member);
		}
		
		public override int GetHashCode()
		{
			// Every constructed entry hashes the same, so hash-based collections put them all in
			// one bucket.
			return member.GetHashCode();
		}
		
		public static bool operator ==(WorkEntry left, WorkEntry right)
		{
			return left.Equals(right);
		}
		
		public static bool operator !=(WorkEntry left, WorkEntry right)
		{
			return !left.Equals(right);
		}
	}
}
