using System;

namespace Munka
{
	/// <summary>
	/// Description of WorkTime.
	/// </summary>
	public struct WorkTime : IEquatable<WorkTime>
	{
		/// <summary>
		/// Set by the constructor. Equality and hashing use the name and the seconds, not this flag.
		/// </summary>
		private int member;
		public string WorkName;
		public long WorkTimeInSecond;
		
		public WorkTime(string Name, long TimeInSecond)
		{
			WorkName = Name;
			WorkTimeInSecond = TimeInSecond;
			member = 1;
		}
		
		public override bool Equals(object obj)
		{
			if(obj is WorkTime) return Equals((WorkTime)obj);
			else return false;
		}
		
		public bool Equals(WorkTime other)
		{
			return WorkName == other.WorkName && WorkTimeInSecond == other.WorkTimeInSecond;
		}
		
		public override int GetHashCode()
		{
			return (WorkName ?? "").GetHashCode() ^ WorkTimeInSecond.GetHashCode();
		}
		
		public static bool operator ==(WorkTime left, WorkTime right)
		{
			return left.Equals(right);
		}
		
		public static bool operator !=(WorkTime left, WorkTime right)
		{
			return !left.Equals(right);
		}
	}
}
