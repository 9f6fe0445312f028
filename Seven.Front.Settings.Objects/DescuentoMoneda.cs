/*
 * Holds one record of three int fields and one bool flag behind get/set properties with no range
 * or validity checks, so zero, negative or repeated values are all accepted. The parameterless
 * constructor leaves every field at 0 or false, and the four-argument constructor sets them
 * through the setters.
 */
namespace Seven.Front.Settings.Objects
{	
	public class DescuentoMoneda
	{
		private int _id_dcto;
		private int _id_mone;
		private int _id_cuenta;
		private bool _eliminado;


		public DescuentoMoneda() {}
		/// <summary>
		/// All three ints are positional, so swapping two id arguments compiles and silently stores
		/// them in the wrong fields.
		/// </summary>
		public DescuentoMoneda(int id_dcto, int id_mone, int id_cuenta, bool eliminado)
		{
			this.id_dcto = id_dcto;
			this.id_mone = id_mone;
			this.id_cuenta = id_cuenta;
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
