/*
 * Holds one record as get/set properties over private fields: five int ids, a string, six float
 * amounts and a bool, with no calculation between them. Nothing here derives one amount from the
 * others. Any relation among entregado, aplicado, propina, comision and vuelto must be kept by
 * whoever fills the object.
 */
namespace Seven.Front.Objects
{
    public class CorreccionFolio
    {
        #region Private variables

        private int _id_corr;
        private int _id_hfco;
        private int _id_cuenta;
        private int _id_tcob;
        private int _id_hfac;
        private string _tarj_cred;
        /// <summary>
        /// The amounts are single-precision float, while FACargo.importe is a double. Assigning a
        /// double here needs an explicit cast and keeps only about seven significant digits.
        /// </summary>
        private float _entregado;
        private float _propina;
        private float _comision;
        private float _aplicado;
        private float _vuelto;
        /// <summary>
        /// An unset instance holds 0 here. Dividing a float by 0 yields infinity or NaN rather than
        /// throwing, so code that divides by this value after the empty constructor gets no
        /// exception.
        /// </summary>
        private float _tasa_monpag;
        private bool _eliminado;

        #endregion

        #region Constructors

        public CorreccionFolio() { }

        /// <summary>
        /// Six float parameters sit in a row, so a misordered call compiles. Each value is set
        /// through its property, so any logic added to a setter also runs here.
        /// </summary>
        public CorreccionFolio(int id_corr, int id_hfco, int id_cuenta, int id_tcob, int id_hfac, string tarj_cred, float entregado, float propina, float comision, float aplicado, float vuelto, float tasa_monpag, bool eliminado)
        {
            this.id_corr = id_corr;
            this.id_hfco = id_hfco;
            this.id_cuenta = id_cuenta;
            this.id_tcob = id_tcob;
            this.id_hfac = id_hfac;
            this.tarj_cred = tarj_cred;
            this.entregado = entregado;
            this.propina = propina;
            this.comision = comision;
            this.aplicado = aplicado;
            this.vuelto = vuelto;
            this.tasa_monpag = tasa_monpag;
            this.eliminado = eliminado;

        }
        #endregion

        #region Public Properties

        public int id_corr
        {
            get { return _id_corr; }
            set { _id_corr = value; }
        }


        public int id_hfco
        {
            get { return _id_hfco; }
            set { _id_hfco = value; }
        }


        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }


        public int id_tcob
        {
            get { return _id_tcob; }
            set { _id_tcob = value; }
        }


        public int id_hfac
        {
            get { return _id_hfac; }
            set { _id_hfac = value; }
        }


        public string tarj_cred
        {
            get { return _tarj_cred; }
            set { _tarj_cred = value; }
        }


        public float entregado
        {
            get { return _entregado; }
            set { _entregado = value; }
        }


        public float propina
        {
            get { return _propina; }
            set { _propina = value; }
        }


        public float comision
        {
            get { return _comision; }
            set { _comision = value; }
        }


        public float aplicado
        {
            get { return _aplicado; }
            set { _aplicado = value; }
        }


        public float vuelto
        {
            get { return _vuelto; }
            set { _vuelto = value; }
        }


        public float tasa_monpag
        {
            get { return _tasa_monpag; }
            set { _tasa_monpag = value; }
        }


        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }


        #endregion
    }
}
