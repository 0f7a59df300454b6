/*
 * Represents a single boolean value as an INumber by mapping arithmetic onto logic: Add is OR, Mul
 * is AND, Sub ORs the value with the negation of the operand, and Div returns the value unchanged.
 * Operands of other kinds are reduced to true when non-zero and false when zero, and comparisons
 * treat false as less than true. Text output is "1" or "0", except for the set's serialization
 * format, which yields "True" or "False". BoolNumberSet.CreateNumber(string) can read either form
 * back.
 */
using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Data
{
	internal struct BoolNumber : INumber
	{
		/// <summary>
		/// The only state; every operation returns a new BoolNumber and never changes this one.
		/// </summary>
		private readonly bool _number;

		internal BoolNumber(bool number)
		{
			_number = number;
		}

		/// <summary>
		/// The operand is reduced through its own ToInt32, so any operand whose integer form is
		/// non-zero counts as true; the result is true if either side is true.
		/// </summary>
		public INumber Add(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return new BoolNumber(Convert.ToBoolean(a.ToInt32()) | _number);
		}

		public INumber Add(float a)
		{
			return new BoolNumber(Convert.ToBoolean(a) | _number);
		}

		public INumber Add(double a)
		{
			return new BoolNumber(Convert.ToBoolean(a) | _number);
		}

		public INumber Add(int a)
		{
			return new BoolNumber(Convert.ToBoolean(a) | _number);
		}

		public INumber Add(long a)
		{
			return new BoolNumber(Convert.ToBoolean(a) | _number);
		}

		/// <summary>
		/// The result is true unless this value is false and the operand is non-zero, judged by the
		/// operand's own IsEqualTo(0). So false - 1 gives false, false - 0 gives true, and true
		/// minus anything stays true.
		/// </summary>
		public INumber Sub(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return new BoolNumber(_number | a.IsEqualTo(0));
		}

		public INumber Sub(float a)
		{
			return new BoolNumber(_number | !Convert.ToBoolean(a));
		}

		public INumber Sub(double a)
		{
			return new BoolNumber(_number | !Convert.ToBoolean(a));
		}

		public INumber Sub(int a)
		{
			return new BoolNumber(_number | !Convert.ToBoolean(a));
		}

		public INumber Sub(long a)
		{
			return new BoolNumber(_number | !Convert.ToBoolean(a));
		}

		/// <summary>
		/// The result is true only when both this value and the operand (through ToInt32, non-zero
		/// as true) are true; for example, true * 0 gives false.
		/// </summary>
		public INumber Mul(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return new BoolNumber(Convert.ToBoolean(a.ToInt32()) & _number);
		}

		public INumber Mul(float a)
		{
			return new BoolNumber(Convert.ToBoolean(a) & _number);
		}

		public INumber Mul(double a)
		{
			return new BoolNumber(Convert.ToBoolean(a) & _number);
		}

		public INumber Mul(int a)
		{
			return new BoolNumber(Convert.ToBoolean(a) & _number);
		}

		public INumber Mul(long a)
		{
			return new BoolNumber(Convert.ToBoolean(a) & _number);
		}

		/// <summary>
		/// The divisor only has to be non-null; it never affects the result, so dividing by zero
		/// returns the current value instead of throwing.
		/// </summary>
		public INumber Div(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return new BoolNumber(_number);
		}

		public INumber Div(float a)
		{
			return new BoolNumber(_number);
		}

		public INumber Div(double a)
		{
			return new BoolNumber(_number);
		}

		public INumber Div(int a)
		{
			return new BoolNumber(_number);
		}

		public INumber Div(long a)
		{
			return new BoolNumber(_number);
		}

		/// <summary>
		/// A bool has no NaN state, so this result is constant.
		/// </summary>
		public bool IsNaN()
		{
			return false;
		}

		public double ToDouble()
		{
			return Convert.ToDouble(_number);
		}

		public float ToSingle()
		{
			return Convert.ToSingle(_number);
		}

		public int ToInt32()
		{
			return Convert.ToInt32(_number);
		}

		public long ToInt64()
		{
			return Convert.ToInt64(_number);
		}

		/// <summary>
		/// BitConverter.GetBytes(bool) yields a one-byte array, 1 for true and 0 for false, which
		/// matches BoolNumberSet.ByteLength.
		/// </summary>
		public byte[] GetBytes()
		{
			return BitConverter.GetBytes(_number);
		}

		/// <summary>
		/// The format is compared with the serialization format of the shared BoolNumberSet ("R").
		/// Only that exact string produces "True" or "False"; any other format, including null,
		/// gives "1" or "0".
		/// </summary>
		public string ToString(string format)
		{
			if (format == NumberSet.NumberSerializationFormatString)
			{
				return _number ? "True" : "False";
			}
			return _number ? "1" : "0";
		}

		public string ToString(string format, IFormatProvider formatProvider)
		{
			if (format == NumberSet.NumberSerializationFormatString)
			{
				return _number ? "True" : "False";
			}
			return _number ? "1" : "0";
		}

		/// <summary>
		/// The format provider is ignored, so this overload has no way to produce "True" or
		/// "False".
		/// </summary>
		public string ToString(IFormatProvider formatProvider)
		{
			return _number ? "1" : "0";
		}

		public override string ToString()
		{
			return _number ? "1" : "0";
		}

		/// <summary>
		/// A null operand compares unequal instead of throwing, and so does one whose ToInt32
		/// throws OverflowException. Otherwise both sides are compared as booleans, so an operand
		/// of 5 equals true.
		/// </summary>
		public bool IsEqualTo(INumber a)
		{
			if (a == null)
			{
				return false;
			}
			try
			{
				return _number == Convert.ToBoolean(a.ToInt32());
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		/// <summary>
		/// The tolerance is ignored, because a boolean has no values between its two states.
		/// </summary>
		public bool IsEqualTo(INumber a, INumber tolerance)
		{
			return IsEqualTo(a);
		}

		public bool IsEqualTo(float a)
		{
			return _number == Convert.ToBoolean(a);
		}

		public bool IsEqualTo(double a)
		{
			return _number == Convert.ToBoolean(a);
		}

		public bool IsEqualTo(int a)
		{
			return _number == Convert.ToBoolean(a);
		}

		public bool IsEqualTo(long a)
		{
			return _number == Convert.ToBoolean(a);
		}

		/// <summary>
		/// Only true &gt; false holds: the result is true when this value is true and the operand's
		/// ToInt64 is zero.
		/// </summary>
		public bool IsGreaterThan(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}
			return _number & !Convert.ToBoolean(a.ToInt64());
		}
		public bool IsGreaterThan(INumber a, INumber tolerance)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return IsGreaterThan(a);
		}

		public bool IsGreaterThan(float a)
		{
			return _number & !Convert.ToBoolean(a);
		}

		public bool IsGreaterThan(double a)
		{
			return _number & !Convert.ToBoolean(a);
		}

		public bool IsGreaterThan(int a)
		{
			return _number & !Convert.ToBoolean(a);
		}

		public bool IsGreaterThan(long a)
		{
			return _number & !Convert.ToBoolean(a);
		}

		/// <summary>
		/// Combines equality with strict greater-than. So true &gt;= anything and false &gt;= false
		/// hold, while false &gt;= 1 does not.
		/// </summary>
		public bool IsGreaterOrEqualThan(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}
			return (_number == Convert.ToBoolean(a.ToInt32()) | IsGreaterThan(a));
		}
		public bool IsGreaterOrEqualThan(INumber a, INumber tolerance)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return IsGreaterOrEqualThan(a);
		}

		public bool IsGreaterOrEqualThan(float a)
		{
			return (_number == Convert.ToBoolean(a) | IsGreaterThan(a));
		}

		public bool IsGreaterOrEqualThan(double a)
		{
			return (_number == Convert.ToBoolean(a) | IsGreaterThan(a));
		}

		public bool IsGreaterOrEqualThan(int a)
		{
			return (_number == Convert.ToBoolean(a) | IsGreaterThan(a));
		}

		public bool IsGreaterOrEqualThan(long a)
		{
			return (_number == Convert.ToBoolean(a) | IsGreaterThan(a));
		}

		/// <summary>
		/// The mirror of IsGreaterThan: only false &lt; true holds, meaning the operand is non-zero
		/// and this value is false.
		/// </summary>
		public bool IsLessThan(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}
			return Convert.ToBoolean(a.ToInt32()) & !_number;
		}

		public bool IsLessThan(INumber a, INumber tolerance)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return IsLessThan(a);
		}

		public bool IsLessThan(float a)
		{
			return Convert.ToBoolean(a) & !_number;
		}

		public bool IsLessThan(double a)
		{
			return Convert.ToBoolean(a) & !_number;
		}

		public bool IsLessThan(int a)
		{
			return Convert.ToBoolean(a) & !_number;
		}

		public bool IsLessThan(long a)
		{
			return Convert.ToBoolean(a) & !_number;
		}

		public bool IsLessOrEqualThan(INumber a)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}
			return (Convert.ToBoolean(a.ToDouble()) == _number | IsLessThan(a));
		}
		public bool IsLessOrEqualThan(INumber a, INumber tolerance)
		{
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}

			return IsLessOrEqualThan(a);
		}
		public bool IsLessOrEqualThan(float a)
		{
			return (Convert.ToBoolean(a) == _number | IsLessThan(a));
		}

		public bool IsLessOrEqualThan(double a)
		{
			return (Convert.ToBoolean(a) == _number | IsLessThan(a));
		}

		public bool IsLessOrEqualThan(int a)
		{
			return (Convert.ToBoolean(a) == _number | IsLessThan(a));
		}

		public bool IsLessOrEqualThan(long a)
		{
			return (Convert.ToBoolean(a) == _number | IsLessThan(a));
		}

		/// <summary>
		/// Shared by all BoolNumber values and created on the first read of NumberSet; the set
		/// holds no state, so a single instance serves every number.
		/// </summary>
		private static BoolNumberSet _factory = null;
		public INumberSet NumberSet
		{
			get
			{
				return _factory ?? (_factory = new BoolNumberSet());
			}
		}

		/// <summary>
		/// Boxes an int 1 or 0 rather than the bool itself, so callers reading Value see a numeric
		/// type.
		/// </summary>
		public object Value => _number ? 1 : 0;
	}
}
