/*
 * Holds one recorded piece of work as a value with field-wise equality. Entries are equal only
 * when start, end, duration, name and description all match, and == and != use that test. The hash
 * covers only start, duration and name, which stays consistent because equal entries always agree
 * on those fields.
 */
using System;

namespace Munka
{
	/// <summary>
	/// Description of WorkEntry.
	/// </summary>
	public struct WorkEntry : IEquatable<WorkEntry>
	{
		/// <summary>
		/// Set by the constructor. Equality and hashing use the entry's fields, not this flag.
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
			return StartTime == other.StartTime && EndTime == other.EndTime && WorkTime == other.WorkTime
				&& WorkName == other.WorkName && WorkDescription == other.WorkDescription;
		}
		
		public override int GetHashCode()
		{
			// A null name hashes as the empty string, so hashing a default entry does not throw.
			return StartTime.GetHashCode() ^ WorkTime.GetHashCode() ^ (WorkName ?? "").GetHashCode();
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
