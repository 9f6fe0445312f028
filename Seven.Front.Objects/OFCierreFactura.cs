/*
 * Holds an int, three bools and a second int with no behaviour. Each property reads and writes its
 * own private field, and the five-argument constructor sets them all through those properties.
 */
namespace Seven.Front.Objects
{
    public class OFCierreFactura
    {

        private int _id_fact;
        private bool _incluir_dega;
        private bool _folio_ext;
        private bool _factura;
        private int _id_oper;

        /// <summary>
        /// Leaves both ints at 0 and all three bools false.
        /// </summary>
        public OFCierreFactura()
        {

        }

        /// <summary>
        /// The three bool parameters sit side by side, so a swapped pair compiles; named arguments
        /// avoid that.
        /// </summary>
        public OFCierreFactura(int id_fact, bool incluir_dega, bool folio_ext, bool factura, int id_oper)
        {
            this.id_fact = id_fact;
            this.incluir_dega = incluir_dega;
            this.folio_ext = folio_ext;
            this.factura = factura;
            this.id_oper = id_oper;

        }

        public int id_fact
        {
            get { return _id_fact; }
            set { _id_fact = value; }
        }
        public bool incluir_dega
        {
            get { return _incluir_dega; }
            set { _incluir_dega = value; }
        }
        public bool folio_ext
        {
            get { return _folio_ext; }
            set { _folio_ext = value; }
        }
        public bool factura
        {
            get { return _factura; }
            set { _factura = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

    }
}
