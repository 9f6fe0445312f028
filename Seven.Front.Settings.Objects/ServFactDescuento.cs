/*
 * Data holder pairing two ints with an eliminado flag, where every property simply stores and
 * returns its field. The three-argument constructor sets the values through those properties,
 * while the empty one leaves both ints at 0 and the flag false.
 */
namespace Seven.Front.Settings.Objects
{
    public class ServFactDescuento
    {

        private int _id_con0;
        private int _id_dcto;
        private bool _eliminado;

        public ServFactDescuento()
        { }
        
        public ServFactDescuento( int id_con0, int id_dcto, bool eliminado)
        {
             this.id_con0=id_con0;
             this.id_dcto=id_dcto;
             this.eliminado=eliminado;
        }

        public int id_con0 
        {
            get { return _id_con0; }
            set { _id_con0 = value; } 
        }

        public int id_dcto 
        {
            get { return _id_dcto; }
            set { _id_dcto = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
