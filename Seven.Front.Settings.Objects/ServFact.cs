/*
 * Data holder for two int keys, two strings and two bools, filled through unchecked properties or
 * the six-argument constructor. Because id_con0 and id_con1 are both int, and cargo and eliminado
 * are both bool, swapping either pair at a call site still compiles, so the parameter order must
 * be matched by hand.
 */
namespace Seven.Front.Settings.Objects
{
    public class ServFact
    {

        /// <summary>
        /// id_con0 has the same name and int type in RegAlojConcepto, ServFactDescuento and
        /// ServFactMoneda.
        /// </summary>
        private int _id_con0;
        private int _id_con1;
        private string _cod_con0;
        private string _desc_con0;
        private bool _cargo;
        private bool _eliminado;

        public ServFact()
        { }
        
        public ServFact( int id_con0, int id_con1, string cod_con0, string desc_con0, bool cargo, bool eliminado)
        {
             this.id_con0=id_con0;
             this.id_con1=id_con1;
             this.cod_con0=cod_con0;
             this.desc_con0=desc_con0;
             this.cargo=cargo;
             this.eliminado=eliminado;
        }

        public int id_con0 
        {
            get { return _id_con0; }
            set { _id_con0 = value; } 
        }

        public int id_con1 
        {
            get { return _id_con1; }
            set { _id_con1 = value; } 
        }

        public string cod_con0 
        {
            get { return _cod_con0; }
            set { _cod_con0 = value; } 
        }

        public string desc_con0 
        {
            get { return _desc_con0; }
            set { _desc_con0 = value; } 
        }

        public bool cargo 
        {
            get { return _cargo; }
            set { _cargo = value; } 
        }

        public bool eliminado 
        {
            get { return _eliminado; }
            set { _eliminado = value; } 
        }

    }
}
