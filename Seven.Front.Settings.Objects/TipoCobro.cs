/*
 * Holds thirteen plain values (six ints, three strings, three bools and a float) in private fields
 * behind get/set properties that accept any value without checking. An instance comes either from
 * the empty constructor, with ints at 0, strings null, bools false and comision 0, or from the
 * thirteen-argument constructor, whose arguments must be passed in declaration order because
 * several neighbouring parameters share a type and a swap compiles silently.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class TipoCobro
    /// </summary>
    public class TipoCobro
    {
        private int _id_tcob;
        private string _cod_tcob;
        private string _desc_tcob;
        private int _id_mone;
        private int _id_fpag;
        private bool _detallado;
        /// <summary>
        /// Any string is stored as given, null and empty included; no length or format is enforced
        /// here.
        /// </summary>
        private string _val_tarj;
        /// <summary>
        /// A float keeps about seven significant digits; a value such as 2.345 is stored as the
        /// nearest binary float, so comparing it with == against the double 2.345 fails.
        /// </summary>
        private float _comision;
        /// <summary>
        /// id_cuenta and id_cuenta_tip are separate ints with no rule tying them; both may be 0 or
        /// equal.
        /// </summary>
        private int _id_cuenta;
        private int _id_cuenta_tip;
        private int _id_termid;
        private bool _TipoCxc;
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoCobro()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoCobro(int id_tcob, string cod_tcob, string desc_tcob, int id_mone, int id_fpag, bool detallado, string val_tarj, float comision, int id_cuenta, int id_cuenta_tip, int id_termid, bool TipoCxc, bool eliminado)
        {
            // Every assignment goes through its property, so a check later added to a setter also
            // applies here; the this. prefix is what picks the property over the shadowing
            // parameter.
            this.id_tcob = id_tcob;
            this.cod_tcob = cod_tcob;
            this.desc_tcob = desc_tcob;
            this.id_mone = id_mone;
            this.id_fpag = id_fpag;
            this.detallado = detallado;
            this.val_tarj = val_tarj;
            this.comision = comision;
            this.id_cuenta = id_cuenta;
            this.id_cuenta_tip = id_cuenta_tip;
            this.id_termid = id_termid;
            // TipoCxc has the same spelling in both parameter and property, so this. is still what
            // tells them apart.
            this.TipoCxc = TipoCxc;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_tcob
        /// </summary>
        public int id_tcob
        {
            get { return _id_tcob; }
            set { _id_tcob = value; }
        }

        /// <summary>
        /// cod_tcob
        /// </summary>
        public string cod_tcob
        {
            get { return _cod_tcob; }
            set { _cod_tcob = value; }
        }

        /// <summary>
        /// desc_tcob
        /// </summary>
        public string desc_tcob
        {
            get { return _desc_tcob; }
            set { _desc_tcob = value; }
        }

        /// <summary>
        /// id_mone
        /// </summary>
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }

        /// <summary>
        /// id_fpag
        /// </summary>
        public int id_fpag
        {
            get { return _id_fpag; }
            set { _id_fpag = value; }
        }

        /// <summary>
        /// detallado
        /// </summary>
        public bool detallado
        {
            get { return _detallado; }
            set { _detallado = value; }
        }

        /// <summary>
        /// val_tarj
        /// </summary>
        public string val_tarj
        {
            get { return _val_tarj; }
            set { _val_tarj = value; }
        }

        /// <summary>
        /// comision
        /// </summary>
        public float comision
        {
            get { return _comision; }
            set { _comision = value; }
        }

        /// <summary>
        /// id_cuenta
        /// </summary>
        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }

        /// <summary>
        /// id_cuenta_tip
        /// </summary>
        public int id_cuenta_tip
        {
            get { return _id_cuenta_tip; }
            set { _id_cuenta_tip = value; }
        }

        /// <summary>
        /// id_termid
        /// </summary>
        public int id_termid
        {
            get { return _id_termid; }
            set { _id_termid = value; }
        }

        /// <summary>
        /// TipoCxc
        /// </summary>
        public bool TipoCxc
        {
            get { return _TipoCxc; }
            set { _TipoCxc = value; }
        }

        /// <summary>
        /// eliminado
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
    }
}
