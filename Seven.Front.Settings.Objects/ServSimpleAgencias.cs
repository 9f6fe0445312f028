/*
 * Holds nine plain values (two ints, three strings, three bools and a float) in private fields
 * behind public get/set properties that neither check nor transform what they store. Instances are
 * built either empty, with every field at its type default, or from the nine-argument constructor,
 * which assigns each value through its property. There is no shared state, no required call order
 * and no equality override, so two instances holding the same values still compare unequal by
 * reference.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class ServSimpleAgencias
    /// </summary>
    public class ServSimpleAgencias
    {
        /// <summary>
        /// Zero until set; the empty constructor leaves every int here at 0 and every string at
        /// null, so readers must not assume text is present.
        /// </summary>
        private int _id_csim;
        private string _cod_csim;
        private string _desc_csim;
        private string _tipo_csim;
        private int _id_con1;
        private bool _csim_dp;
        private bool _eliminado;
        private bool _Porcentual;
        /// <summary>
        /// Single precision keeps about seven significant digits: 1234567.89f is stored as 1234568,
        /// so amounts beyond that precision lose their cents.
        /// </summary>
        private float _Valor;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public ServSimpleAgencias()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ServSimpleAgencias(int id_csim, string cod_csim, string desc_csim, string tipo_csim, int id_con1, bool csim_dp, bool eliminado, bool Porcentual, float Valor)
        {
            // The this. prefix is required because each parameter shadows its property; without it
            // the parameter would be assigned to itself and the property would keep its default.
            this.id_csim = id_csim;
            this.cod_csim = cod_csim;
            this.desc_csim = desc_csim;
            this.tipo_csim = tipo_csim;
            this.id_con1 = id_con1;
            this.csim_dp = csim_dp;
            this.eliminado = eliminado;
            this.Porcentual = Porcentual;
            this.Valor = Valor;
        }

        /// <summary>
        /// id_csim
        /// </summary>
        public int id_csim
        {
            get { return _id_csim; }
            set { _id_csim = value; }
        }

        /// <summary>
        /// cod_csim
        /// </summary>
        public string cod_csim
        {
            get { return _cod_csim; }
            set { _cod_csim = value; }
        }

        /// <summary>
        /// desc_csim
        /// </summary>
        public string desc_csim
        {
            get { return _desc_csim; }
            set { _desc_csim = value; }
        }

        /// <summary>
        /// tipo_csim
        /// </summary>
        public string tipo_csim
        {
            get { return _tipo_csim; }
            set { _tipo_csim = value; }
        }

        /// <summary>
        /// id_con1
        /// </summary>
        public int id_con1
        {
            get { return _id_con1; }
            set { _id_con1 = value; }
        }

        /// <summary>
        /// csim_dp
        /// </summary>
        public bool csim_dp
        {
            get { return _csim_dp; }
            set { _csim_dp = value; }
        }

        /// <summary>
        /// eliminado
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

        /// <summary>
        /// Porcentual
        /// </summary>
        public bool Porcentual
        {
            get { return _Porcentual; }
            set { _Porcentual = value; }
        }

        /// <summary>
        /// Valor
        /// </summary>
        public float Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
    }
}
