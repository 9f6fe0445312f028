/*
 * Holds four values, two Int32 and two strings, under the single-letter names U, N, D and I.
 * Unlike the other types beside it, this type has no parameterless constructor, so every instance
 * must be built with all four values. The constructor writes the backing fields directly, so
 * setter code does not run during construction.
 */
using System;

namespace Seven.Front.Settings.Objects
{	
	public class Identidad
	{
		private Int32 _U;
		private string _N;
		private Int32 _D;
		private string _I;

        public Int32 U
		{
            get
            {
                return _U;
            }
            set
            {
                _U = value;
            }
        }

        public string N
        {
            get
            {
                return _N;
            }
            set
            {
                _N = value;
            }
        }

        public Int32 D
        {
            get
            {
                return _D;
            }
            set
            {
                _D = value;
            }
        }

        public string I
        {
            get
            {
                return _I;
            }
            set
            {
                _I = value;
            }
        }

        public Identidad(Int32 U,
			string N,
			Int32 D,
			string I
			)
        {
			_U = U;
			_N = N;
			_D =  D;
			_I = I;
		}
		
		
	}
}
