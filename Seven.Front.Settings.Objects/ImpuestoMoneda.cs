/*
 * Holds one record of three int fields and a bool behind get/set properties, shaped like
 * DescuentoMoneda but keyed by id_impu instead of id_dcto. No property checks its value, so zero,
 * negative or repeated ids are stored as given.
 */
namespace Seven.Front.Settings.Objects
{	
	public class ImpuestoMoneda
	{
		private int _id_impu;
		private int _id_mone;
		private int _id_cuenta;
		private bool _eliminado;


		public ImpuestoMoneda() {}
		/// <summary>
		/// The three int parameters are positional, so a misordered call compiles and stores ids
		/// under the wrong names.
		/// </summary>
		public ImpuestoMoneda(int id_impu, int id_mone, int id_cuenta, bool eliminado)
		{
			this.id_impu = id_impu;
			this.id_mone = id_mone;
			this.id_cuenta = id_cuenta;
			this.eliminado = eliminado;
		}
		
		
		//Propiedades		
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
