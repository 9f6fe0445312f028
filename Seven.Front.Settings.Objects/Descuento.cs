/*
 * Holds one record as seven private fields, each read and written only through a matching public
 * property that stores and returns the value unchanged, with no checks. The parameterless
 * constructor leaves every field at its default (0, null or false). The seven-argument constructor
 * assigns all fields in declaration order through the property setters, so any logic later added
 * to a setter also runs during construction.
 */
namespace Seven.Front.Settings.Objects
{	
	public class Descuento
	{
		private int _id_dcto;
		private string _desc_dcto;
		private bool _activo;
		private string _password;
		/// <summary>
		/// A short, so values run from -32768 to 32767, and passing an int variable into the
		/// constructor needs an explicit cast.
		/// </summary>
		private short _tipo_dcto;
		/// <summary>
		/// A float keeps about seven significant digits, so 123.456789 is stored as
		/// 123.456787109375.
		/// </summary>
		private float _porc_dcto;
		private bool _eliminado;


		public Descuento() {}
		public Descuento(int id_dcto, string desc_dcto, bool activo, string password, short tipo_dcto, float porc_dcto, bool eliminado)
		{
			this.id_dcto = id_dcto;
			this.desc_dcto = desc_dcto;
			this.activo = activo;
			this.password = password;
			this.tipo_dcto = tipo_dcto;
			this.porc_dcto = porc_dcto;
			this.eliminado = eliminado;
		}
		
		//Propiedades
        public int id_dcto
        {
            get
            {
                return _id_dcto;
            }
            set
            {
                _id_dcto = value;
            }
        }
        public string desc_dcto
        {
            get
            {
                return _desc_dcto;
            }
            set
            {
                _desc_dcto = value;
            }
        }
        public bool activo
        {
            get
            {
                return _activo;
            }
            set
            {
                _activo = value;
            }
        }
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }
        public short tipo_dcto
        {
            get
            {
                return _tipo_dcto;
            }
            set
            {
                _tipo_dcto = value;
            }
        }
        public float porc_dcto
        {
            get
            {
                return _porc_dcto;
            }
            set
            {
                _porc_dcto = value;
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
		
	}

}
