/*
 * Data holder for four ints and one bool, set one property at a time or through the five-argument
 * constructor. It shares the property names id_rali with RegAlojPrecio, id_ralo with
 * RegimenAlojamiento and id_con0 with ServFact, all typed int, so values can be copied between
 * them without conversion.
 */
namespace Seven.Front.Settings.Objects
{
    public class RegAlojConcepto
    {

        private int _id_rali;
        private int _id_ralo;
        private int _id_con0;
        /// <summary>
        /// tipo is a plain int with no range check, so any value, including a negative one, is
        /// accepted.
        /// </summary>
        private int _tipo;
        private bool _PPax;

        public RegAlojConcepto()
        { }
        
        public RegAlojConcepto( int id_rali, int id_ralo, int id_con0, int tipo, bool PPax)
        {
             this.id_rali=id_rali;
             this.id_ralo=id_ralo;
             this.id_con0=id_con0;
             this.tipo=tipo;
             this.PPax=PPax;
        }

        public int id_rali 
        {
            get { return _id_rali; }
            set { _id_rali = value; } 
        }

        public int id_ralo 
        {
            get { return _id_ralo; }
            set { _id_ralo = value; } 
        }

        public int id_con0 
        {
            get { return _id_con0; }
            set { _id_con0 = value; } 
        }

        public int tipo 
        {
            get { return _tipo; }
            set { _tipo = value; } 
        }

        public bool PPax 
        {
            get { return _PPax; }
            set { _PPax = value; } 
        }

    }
}
