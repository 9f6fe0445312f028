/*
 * Holds one record of eleven fields: an int, two strings, two floats, a short, a DateTime and four
 * bools, each behind a property that stores and returns the value unchanged. No property derives
 * its value from another. For instance, changing tasa does not touch fecha_ult, and decimales is
 * not applied to the floats here. The parameterless constructor leaves fecha_ult at
 * DateTime.MinValue, the floats at 0 and the bools false.
 */
using System;

namespace Seven.Front.Settings.Objects
{	
	public class Moneda
	{
		private int _id_mone;
		private string _cod_mone;
		private string _desc_mone;
		/// <summary>
		/// A float keeps about seven significant digits, so 123.456789 is stored as
		/// 123.456787109375, and multiplying by it carries that error into the result.
		/// </summary>
		private float _tasa;
		private float _comision;
		/// <summary>
		/// A short, so an int argument needs an explicit cast, and negative values are accepted.
		/// </summary>
		private short _decimales;
		/// <summary>
		/// Kept with whatever DateTime Kind the caller passed, and no conversion to local or
		/// universal time happens here.
		/// </summary>
		private DateTime _fecha_ult;
		private bool _convertible;
		private bool _facturable;
		private bool _eliminado;
		private bool _refer_mone;


		public Moneda() {}
		/// <summary>
		/// Four bools close the parameter list in a row, so any two of convertible, facturable,
		/// eliminado and refer_mone can be swapped without a compile error.
		/// </summary>
		public Moneda(int id_mone, string cod_mone, string desc_mone, float tasa, float comision, short decimales, DateTime fecha_ult, bool convertible, bool facturable, bool eliminado, bool refer_mone)
		{
			this.id_mone = id_mone;
			this.cod_mone = cod_mone;
			this.desc_mone = desc_mone;
			this.tasa = tasa;
			this.comision = comision;
			this.decimales = decimales;
			this.fecha_ult = fecha_ult;
			this.convertible = convertible;
			this.facturable = facturable;
			this.eliminado = eliminado;
			this.refer_mone = refer_mone;
		}
		
		
		//Propiedades
        public int id_mone
        {
            get
            {
                return _id_mone;
            }
            set
            {
                _id_mone = value;
            }
        }
        public string cod_mone
        {
            get
            {
                return _cod_mone;
            }
            set
            {
                _cod_mone = value;
            }
        }
        public string desc_mone
        {
            get
            {
                return _desc_mone;
            }
            set
            {
                _desc_mone = value;
            }
        }
        public float tasa
        {
            get
            {
                return _tasa;
            }
            set
            {
                _tasa = value;
            }
        }
        public float comision
        {
            get
            {
                return _comision;
            }
            set
            {
                _comision = value;
            }
        }
        public short decimales
        {
            get
            {
                return _decimales;
            }
            set
            {
                _decimales = value;
            }
        }
        public DateTime fecha_ult
        {
            get
            {
                return _fecha_ult;
            }
            set
            {
                _fecha_ult = value;
            }
        }
        public bool convertible
        {
            get
            {
                return _convertible;
            }
            set
            {
                _convertible = value;
            }
        }
        public bool facturable
        {
            get
            {
                return _facturable;
            }
            set
            {
                _facturable = value;
            }
        }
        public bool eliminado
        {
            get
            {
                return _eliminado;
            }
            set
            {
                _eliminado = value;
            }
        }
        public bool refer_mone
        {
            get
            {
                return _refer_mone;
            }
            set
            {
                _refer_mone = value;
            }
        }

    }
}
