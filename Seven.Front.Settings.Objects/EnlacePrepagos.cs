/*
 * Holds one record of seven ints, two strings and one bool, each behind a property that stores and
 * returns the value unchanged. No property checks its value or derives it from another. The
 * parameterless constructor leaves the ints at 0, the strings null and the bool false.
 */
namespace Seven.Front.Settings.Objects
{	
	public class EnlacePrepagos
	{
		private int _id_endg;
		/// <summary>
		/// Unlike the id_ fields this is a string, so a value such as "007" keeps its leading
		/// zeros.
		/// </summary>
		private string _cod_endg;
		private int _id_mone;
		/// <summary>
		/// Any string, including null or empty, is accepted, and this class holds no list of
		/// allowed values.
		/// </summary>
		private string _tipo;
		private int _id_cuenta;
		private int _id_cuenta_ofic;
		private int _id_cuenta_cc;
		private int _id_cuenta_dev;
		private int _id_termid;
		private bool _eliminado;


		public EnlacePrepagos() {}
		/// <summary>
		/// Assigns through the setters in declaration order. Seven parameters are int, five of them
		/// in an unbroken run from id_cuenta to id_termid, so a misordered call compiles and stores
		/// ids in the wrong fields. Named arguments avoid that.
		/// </summary>
		public EnlacePrepagos(int id_endg, string cod_endg, int id_mone, string tipo, int id_cuenta, int id_cuenta_ofic, int id_cuenta_cc, int id_cuenta_dev, int id_termid, bool eliminado)
		{
			this.id_endg = id_endg;
			this.cod_endg = cod_endg;
			this.id_mone = id_mone;
			this.tipo = tipo;
			this.id_cuenta = id_cuenta;
			this.id_cuenta_ofic = id_cuenta_ofic;
			this.id_cuenta_cc = id_cuenta_cc;
			this.id_cuenta_dev = id_cuenta_dev;
			this.id_termid = id_termid;
			this.eliminado = eliminado;
		}
		
		
		//Propiedades
        public int id_endg
        {
            get
            {
                return _id_endg;
            }
            set
            {
                _id_endg = value;
            }
        }
        public string cod_endg
        {
            get
            {
                return _cod_endg;
            }
            set
            {
                _cod_endg = value;
            }
        }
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
        public string tipo
        {
            get
            {
                return _tipo;
            }
            set
            {
                _tipo = value;
            }
        }
        public int id_cuenta
        {
            get
            {
                return _id_cuenta;
            }
            set
            {
                _id_cuenta = value;
            }
        }
        public int id_cuenta_ofic
        {
            get
            {
                return _id_cuenta_ofic;
            }
            set
            {
                _id_cuenta_ofic = value;
            }
        }
        public int id_cuenta_cc
        {
            get
            {
                return _id_cuenta_cc;
            }
            set
            {
                _id_cuenta_cc = value;
            }
        }
        public int id_cuenta_dev
        {
            get
            {
                return _id_cuenta_dev;
            }
            set
            {
                _id_cuenta_dev = value;
            }
        }
        public int id_termid
        {
            get
            {
                return _id_termid;
            }
            set
            {
                _id_termid = value;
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
