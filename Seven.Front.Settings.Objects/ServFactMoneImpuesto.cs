/*
 * Data holder for two int keys and two bool flags, set through pass-through properties or the
 * four-argument constructor. Its id_pre0 has the same name and type as in ServFactMoneda and
 * RegAlojPrecio.
 */
namespace Seven.Front.Settings.Objects
{
    public class ServFactMoneImpuesto
    {

        private int _id_impu;
        private int _id_pre0;
        /// <summary>
        /// incluido and eliminado are independent flags; nothing here ties one to the other or
        /// stops both from being true.
        /// </summary>
        private bool _incluido;
        private bool _eliminado;

        public ServFactMoneImpuesto()
        { }
        
        public ServFactMoneImpuesto( int id_impu, int id_pre0, bool incluido, bool eliminado)
        {
             this.id_impu=id_impu;
             this.id_pre0=id_pre0;
             this.incluido=incluido;
             this.eliminado=eliminado;
        }

        public int id_impu 
        {
            get { return _id_impu; }
            set { _id_impu = value; } 
        }

        public int id_pre0 
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; } 
        }

        public bool incluido 
        {
            get { return _incluido; }
            set { _incluido = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
