/*
 * Holds one record of seven fields behind plain get/set properties. The constructor parameter
 * order matches the field order, with id_ctgt last after eliminado, and each value passes through
 * its setter unchanged. The parameterless constructor leaves the ints at 0, the strings null and
 * the bools false.
 */
namespace Seven.Front.Settings.Objects
{	
	public class Habitacion
	{
		private int _id_habi;
		private int _id_thab;
		private string _habitacion;
		/// <summary>
		/// limpia and eliminado are independent settable flags, and setting one does not change the
		/// other.
		/// </summary>
		private bool _limpia;
		private string _grupo;
		private bool _eliminado;
		private int _id_ctgt;


		public Habitacion() {}
		/// <summary>
		/// The first two parameters, id_habi and id_thab, are adjacent ints, so swapping them
		/// compiles silently and stores each under the other's name.
		/// </summary>
		public Habitacion(int id_habi, int id_thab, string habitacion, bool limpia, string grupo, bool eliminado, int id_ctgt)
		{
			this.id_habi = id_habi;
			this.id_thab = id_thab;
			this.habitacion = habitacion;
			this.limpia = limpia;
			this.grupo = grupo;
			this.eliminado = eliminado;
			this.id_ctgt = id_ctgt;
		}
		
		
		//Propiedades
        public int id_habi
        {
            get
            {
                return _id_habi;
            }
            set
            {
                _id_habi = value;
            }
        }
        public int id_thab
        {
            get
            {
                return _id_thab;
            }
            set
            {
                _id_thab = value;
            }
        }
        public string habitacion
        {
            get
            {
                return _habitacion;
            }
            set
            {
                _habitacion = value;
            }
        }
        public bool limpia
        {
            get
            {
                return _limpia;
            }
            set
            {
                _limpia = value;
            }
        }
        public string grupo
        {
            get
            {
                return _grupo;
            }
            set
            {
                _grupo = value;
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
        public int id_ctgt
        {
            get
            {
                return _id_ctgt;
            }
            set
            {
                _id_ctgt = value;
            }
        }

    }
}
