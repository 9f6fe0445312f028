/*
 * Holds one pairing of two int ids plus a bool flag, each behind a get/set property with no
 * checks. Nothing here prevents two objects from carrying the same pair. The parameterless
 * constructor leaves both ints at 0 and the flag false.
 */
namespace Seven.Front.Settings.Objects
{	
	public class HabitacionCaract
	{
		private int _id_habi;
		private int _id_caha;
		private bool _eliminado;


		public HabitacionCaract() {}
		public HabitacionCaract(int id_habi, int id_caha, bool eliminado)
		{
			this.id_habi = id_habi;
			this.id_caha = id_caha;
			this.eliminado = eliminado;
		}
		
		
		//Prpiedades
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
        public int id_caha
        {
            get
            {
                return _id_caha;
            }
            set
            {
                _id_caha = value;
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
