/*
 * Holds one record of an int, a string and a bool behind get/set properties that store values
 * unchanged. The parameterless constructor leaves them at 0, null and false. The three-argument
 * constructor sets each through its setter, so empty or null text and any int are accepted.
 */
namespace Seven.Front.Settings.Objects
{	
	public class GrupoProd
	{
		private int _id_cagr;
		private string _descrip_cagr;
		private bool _eliminado;


		public GrupoProd() {}
		public GrupoProd(int id_cagr, string descrip_cagr, bool eliminado)
		{
			this.id_cagr = id_cagr;
			this.descrip_cagr = descrip_cagr;
			this.eliminado = eliminado;
		}
		
		
		//Prpiedades
        public int id_cagr
        {
            get
            {
                return _id_cagr;
            }
            set
            {
                _id_cagr = value;
            }
        }
        public string descrip_cagr
        {
            get
            {
                return _descrip_cagr;
            }
            set
            {
                _descrip_cagr = value;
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
