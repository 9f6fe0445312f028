/*
 * Holds one record of an int, a string and a bool behind get/set properties that store values
 * unchanged, with the same shape as GrupoProd. The parameterless constructor leaves them at 0,
 * null and false, and neither constructor checks its arguments.
 */
namespace Seven.Front.Settings.Objects
{	
	public class Mercado
	{
		private int _id_merc;
		private string _desc_merc;
		private bool _eliminado;


		public Mercado() {}
		public Mercado(int id_merc, string desc_merc, bool eliminado)
		{
			this.id_merc = id_merc;
			this.desc_merc = desc_merc;
			this.eliminado = eliminado;
		}
		
		
		//Prpiedades
        public int id_merc
        {
            get
            {
                return _id_merc;
            }
            set
            {
                _id_merc = value;
            }
        }
        public string desc_merc
        {
            get
            {
                return _desc_merc;
            }
            set
            {
                _desc_merc = value;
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
