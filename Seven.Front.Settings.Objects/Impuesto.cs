/*
 * Holds one record of seven fields behind plain get/set properties that store values as given. The
 * parameterless constructor leaves every field at 0, null or false. The seven-argument constructor
 * assigns them through the setters in declaration order, where the short nivel sits between the
 * bools afecta_cange and apli_sup.
 */
namespace Seven.Front.Settings.Objects
{	
	public class Impuesto
	{
		private int _id_impu;
		private string _desc_impu;
		/// <summary>
		/// A float keeps about seven significant digits, so 123.456789 is stored as
		/// 123.456787109375, and sums over many values can drift by such amounts.
		/// </summary>
		private float _porc_impu;
		private bool _eliminado;
		private bool _afecta_cange;
		/// <summary>
		/// A short holding -32768 to 32767, so an int argument needs an explicit cast.
		/// </summary>
		private short _nivel;
		private bool _apli_sup;


		public Impuesto() {}
		/// <summary>
		/// eliminado and afecta_cange are adjacent bool parameters, so swapping them compiles
		/// silently.
		/// </summary>
		public Impuesto(int id_impu, string desc_impu, float porc_impu, bool eliminado, bool afecta_cange, short nivel, bool apli_sup)
		{
			this.id_impu = id_impu;
			this.desc_impu = desc_impu;
			this.porc_impu = porc_impu;
			this.eliminado = eliminado;
			this.afecta_cange = afecta_cange;
			this.nivel = nivel;
			this.apli_sup = apli_sup;
		}
		
		
		//preopiedades
        public int id_impu
        {
            get
            {
                return _id_impu;
            }
            set
            {
                _id_impu = value;
            }
        }
        public string desc_impu
        {
            get
            {
                return _desc_impu;
            }
            set
            {
                _desc_impu = value;
            }
        }
        public float porc_impu
        {
            get
            {
                return _porc_impu;
            }
            set
            {
                _porc_impu = value;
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
        public bool afecta_cange
        {
            get
            {
                return _afecta_cange;
            }
            set
            {
                _afecta_cange = value;
            }
        }
        public short nivel
        {
            get
            {
                return _nivel;
            }
            set
            {
                _nivel = value;
            }
        }
        public bool apli_sup
        {
            get
            {
                return _apli_sup;
            }
            set
            {
                _apli_sup = value;
            }
		}

	}
}
