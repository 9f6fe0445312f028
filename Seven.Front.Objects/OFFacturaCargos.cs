/*
 * Holds eleven values (mostly int identifiers, plus a float amount, a string and two bools) with
 * no behaviour of its own. Each property stores into and returns its private field unchanged, and
 * the eleven-argument constructor sets all of them through those properties.
 */
namespace Seven.Front.Objects
{
    public class OFFacturaCargos
    {
        private int _id_face;
        private int _orden;
        private int _id_mone;
        /// <summary>
        /// id_mone and id_mone_imp are independent ints, and the object never converts importe
        /// between them.
        /// </summary>
        private int _id_pre0;
        private int _id_mone_imp;
        /// <summary>
        /// float keeps about seven significant digits, so 1234567.89 is held as 1234567.875;
        /// negative values are stored as given.
        /// </summary>
        private float _importe;
        private string _motivo;
        /// <summary>
        /// cargo is only a flag, and importe keeps its own sign whether cargo is true or false.
        /// </summary>
        private bool _cargo;
        private int _id_line_cor;
        private int _id_oper;
        private bool _folio_ext;

        public OFFacturaCargos()
        {

        }

        /// <summary>
        /// Five int parameters lead the list, and id_line_cor and id_oper are adjacent ints too, so
        /// misordered arguments compile; named arguments prevent that.
        /// </summary>
        public OFFacturaCargos(int id_face, int orden, int id_mone, int id_pre0, int id_mone_imp, float importe, string motivo, bool cargo,
                               int id_line_cor, int id_oper, bool folio_ext)
        {
            this.id_face = id_face;
            this.orden = orden;
            this.id_mone = id_mone;
            this.id_pre0 = id_pre0;
            this.id_mone_imp = id_mone_imp;
            this.importe = importe;
            this.motivo = motivo;
            this.cargo = cargo;
            this.id_line_cor = id_line_cor;
            this.id_oper = id_oper;
            this.folio_ext = folio_ext;

        }

        public int id_face
        {
            get { return _id_face; }
            set { _id_face = value; }
        }
        public int orden
        {
            get { return _orden; }
            set { _orden = value; }
        }
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }
        public int id_pre0
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; }
        }
        public int id_mone_imp
        {
            get { return _id_mone_imp; }
            set { _id_mone_imp = value; }
        }
        public float importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
        public string motivo
        {
            get { return _motivo; }
            set { _motivo = value; }
        }
        public bool cargo
        {
            get { return _cargo; }
            set { _cargo = value; }
        }
        public int id_line_cor
        {
            get { return _id_line_cor; }
            set { _id_line_cor = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }
        public bool folio_ext
        {
            get { return _folio_ext; }
            set { _folio_ext = value; }
        }

    }
}
