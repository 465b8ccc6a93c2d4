using System;

namespace Munka
{
	/// <summary>
	/// Description of WorkTime.
	/// </summary>
	public struct WorkTime : IEquatable<WorkTime>
	{
		/// <summary>
		/// Equality and hashing read only this flag, so any two constructed values are equal
		/// regardless of name or seconds; only default(WorkTime) has it at 0.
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
			return member.Equals(other.member);
		}
		
		public override int GetHashCode()
		{
			return member.GetHashCode();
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
