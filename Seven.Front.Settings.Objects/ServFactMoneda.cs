/*
 * Data holder for three int keys, a double price and a bool flag, set through pass-through
 * properties or the five-argument constructor. The three leading int parameters of that
 * constructor can be swapped at a call site without a compile error.
 */
namespace Seven.Front.Settings.Objects
{
    public class ServFactMoneda
    {

        private int _id_pre0;
        private int _id_mone;
        private int _id_con0;
        /// <summary>
        /// precio is a double here but a float in RegAlojPrecio. A float converts to double
        /// implicitly, while the reverse needs a cast and may round. No sign or range check is
        /// done, so a negative price is stored as given.
        /// </summary>
        private double _precio;
        private bool _eliminado;

        public ServFactMoneda()
        { }
        
        public ServFactMoneda( int id_pre0, int id_mone, int id_con0, double precio, bool eliminado)
        {
             this.id_pre0=id_pre0;
             this.id_mone=id_mone;
             this.id_con0=id_con0;
             this.precio=precio;
             this.eliminado=eliminado;
        }

        public int id_pre0 
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; } 
        }

        public int id_mone 
        {
            get { return _id_mone; }
            set { _id_mone = value; } 
        }

        public int id_con0 
        {
            get { return _id_con0; }
            set { _id_con0 = value; } 
        }

        public double precio 
        {
            get { return _precio; }
            set { _precio = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
