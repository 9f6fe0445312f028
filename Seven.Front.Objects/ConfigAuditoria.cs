/*
 * Stores one configuration record as thirteen get/set properties over private fields, with no
 * validation or behaviour. Values pass through unchanged in both directions. An instance can be
 * built empty and filled property by property, or filled at once by the thirteen-argument
 * constructor, which assigns through the properties.
 */
namespace Seven.Front.Objects
{
    public class ConfigAuditoria
    {
        #region Private variables

        private int _id_zcfg;
        private bool _activa;
        private string _desc_opc;
        private int _orden_ejec;
        private bool _sistema;
        private bool _obligatoria;
        private bool _reporte;
        private string _codigo_opc;
        private bool _imprime;
        private int _copias;
        private int _config_form;
        private string _configuracion;
        private string _command_line;

        #endregion

        #region Constructors

        /// <summary>
        /// Ints stay 0, bools false, and all four strings (desc_opc, codigo_opc, configuracion,
        /// command_line) stay null. A caller reading one of those strings from such an instance
        /// gets null, not an empty string.
        /// </summary>
        public ConfigAuditoria() { }

        /// <summary>
        /// The parameter order mirrors the field order. Because sistema, obligatoria and reporte
        /// are three adjacent bools, swapping two of those arguments compiles silently.
        /// </summary>
        public ConfigAuditoria(int id_zcfg, bool activa, string desc_opc, int orden_ejec, bool sistema, bool obligatoria, bool reporte, string codigo_opc, bool imprime, int copias, int config_form, string configuracion, string command_line)
        {
            this.id_zcfg = id_zcfg;
            this.activa = activa;
            this.desc_opc = desc_opc;
            this.orden_ejec = orden_ejec;
            this.sistema = sistema;
            this.obligatoria = obligatoria;
            this.reporte = reporte;
            this.codigo_opc = codigo_opc;
            this.imprime = imprime;
            this.copias = copias;
            this.config_form = config_form;
            this.configuracion = configuracion;
            this.command_line = command_line;

        }
        #endregion

        #region Public Properties

        public int id_zcfg
        {
            get { return _id_zcfg; }
            set { _id_zcfg = value; }
        }


        public bool activa
        {
            get { return _activa; }
            set { _activa = value; }
        }


        public string desc_opc
        {
            get { return _desc_opc; }
            set { _desc_opc = value; }
        }


        /// <summary>
        /// orden_ejec is a plain int. Nothing here keeps it unique or non-negative, so sorting or
        /// sequencing by it is left to whoever consumes the records.
        /// </summary>
        public int orden_ejec
        {
            get { return _orden_ejec; }
            set { _orden_ejec = value; }
        }


        public bool sistema
        {
            get { return _sistema; }
            set { _sistema = value; }
        }


        public bool obligatoria
        {
            get { return _obligatoria; }
            set { _obligatoria = value; }
        }


        public bool reporte
        {
            get { return _reporte; }
            set { _reporte = value; }
        }


        public string codigo_opc
        {
            get { return _codigo_opc; }
            set { _codigo_opc = value; }
        }


        public bool imprime
        {
            get { return _imprime; }
            set { _imprime = value; }
        }


        /// <summary>
        /// Any int is accepted, including zero or a negative number; no range is enforced here.
        /// </summary>
        public int copias
        {
            get { return _copias; }
            set { _copias = value; }
        }


        public int config_form
        {
            get { return _config_form; }
            set { _config_form = value; }
        }


        public string configuracion
        {
            get { return _configuracion; }
            set { _configuracion = value; }
        }


        public string command_line
        {
            get { return _command_line; }
            set { _command_line = value; }
        }


        #endregion
    }
}
