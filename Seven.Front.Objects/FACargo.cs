/*
 * Holds one record as get/set properties with no logic: three int ids, a string, a double amount,
 * a second string, a bool and a trailing int id_oper. Values are stored exactly as passed.
 */
namespace Seven.Front.Objects
{
    public class FACargo
    {
        #region Private variables

        private int _id_faca;
        private int _id_cfag;
        private int _id_lina;
        private string _simples;
        /// <summary>
        /// importe is a double, wider than the float amounts in FACerrar and CorreccionFolio.
        /// Copying it into those needs an explicit cast that narrows the value. Nothing here
        /// constrains its sign.
        /// </summary>
        private double _importe;
        private string _motivo;
        /// <summary>
        /// cargo is a plain bool that defaults to false. The class does not change importe's sign
        /// or meaning based on it.
        /// </summary>
        private bool _cargo;
        private int _id_oper;

        #endregion

        #region Constructors

        public FACargo() { }

        public FACargo(int id_faca, int id_cfag, int id_lina, string simples, double importe, string motivo, bool cargo, int id_oper)
        {
            this.id_faca = id_faca;
            this.id_cfag = id_cfag;
            this.id_lina = id_lina;
            this.simples = simples;
            this.importe = importe;
            this.motivo = motivo;
            this.cargo = cargo;
            this.id_oper = id_oper;

        }
        #endregion

        #region Public Properties

        public int id_faca
        {
            get { return _id_faca; }
            set { _id_faca = value; }
        }


        public int id_cfag
        {
            get { return _id_cfag; }
            set { _id_cfag = value; }
        }


        public int id_lina
        {
            get { return _id_lina; }
            set { _id_lina = value; }
        }


        public string simples
        {
            get { return _simples; }
            set { _simples = value; }
        }


        public double importe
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


        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }


        #endregion
    }
}
