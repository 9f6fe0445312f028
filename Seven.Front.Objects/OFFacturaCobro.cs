/*
 * Holds fifteen values (ints, a string, five doubles, a float and two bools) with no behaviour of
 * its own. Each property is a direct read and write of its private field, and the constructor
 * assigns its arguments through those properties, so nothing is validated or recalculated on the
 * way in.
 */
namespace Seven.Front.Objects
{
    public class OFFacturaCobro
    {

        private int _id_fcob;
        private int _id_cuenta;
        private int _id_tcob;
        private int _id_fact;
        /// <summary>
        /// tarj_cred is kept exactly as passed, null included.
        /// </summary>
        private string _tarj_cred;
        /// <summary>
        /// mes and ano are separate unchecked ints, so a mes of 13 or 0 is accepted, and no
        /// DateTime is built from them to validate them.
        /// </summary>
        private int _mes;
        private int _ano;
        /// <summary>
        /// The five double amounts are stored independently and none is derived from another, so
        /// changing entregado leaves aplicado, vuelto and the rest as they were.
        /// </summary>
        private double _entregado;
        private double _propina;
        private double _comision;
        private double _aplicado;
        private double _vuelto;
        /// <summary>
        /// tasa_monpag is a float while the amounts are double, so a value assigned here keeps
        /// about seven significant digits: 1234567.89 reads back as 1234567.875.
        /// </summary>
        private float _tasa_monpag;
        private bool _folio_ext;
        private bool _eliminado;

        public OFFacturaCobro()
        {

        }

        /// <summary>
        /// Four int parameters open the list and five doubles follow ano, so a swapped pair
        /// compiles silently; named arguments keep them apart.
        /// </summary>
        public OFFacturaCobro(int id_fcob, int id_cuenta, int id_tcob, int id_fact, string tarj_cred,
                              int mes, int ano, double entregado, double propina,
                              double comision, double aplicado, double vuelto,
                              float tasa_monpag, bool eliminado)
        {
            this.id_fcob = id_fcob;
            this.id_cuenta = id_cuenta;
            this.id_tcob = id_tcob;
            this.id_fact = id_fact;
            this.tarj_cred = tarj_cred;
            this.mes = mes;
            this.ano = ano;
            this.entregado = entregado;
            this.propina = propina;
            this.comision = comision;
            this.aplicado = aplicado;
            this.vuelto = vuelto;
            this.tasa_monpag = tasa_monpag;
            this.folio_ext = folio_ext;
            this.eliminado = eliminado;

        }

        public int id_fcob
        {
            get { return _id_fcob; }
            set { _id_fcob = value; }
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
        public int id_fact
        {
            get { return _id_fact; }
            set { _id_fact = value; }
        }
        public string tarj_cred
        {
            get { return _tarj_cred; }
            set { _tarj_cred = value; }
        }
        public int mes
        {
            get { return _mes; }
            set { _mes = value; }
        }
        public int ano
        {
            get { return _ano; }
            set { _ano = value; }
        }
        public double entregado
        {
            get { return _entregado; }
            set { _entregado = value; }
        }
        public double propina
        {
            get { return _propina; }
            set { _propina = value; }
        }
        public double comision
        {
            get { return _comision; }
            set { _comision = value; }
        }
        public double aplicado
        {
            get { return _aplicado; }
            set { _aplicado = value; }
        }
        public double vuelto
        {
            get { return _vuelto; }
            set { _vuelto = value; }
        }
        public float tasa_monpag
        {
            get { return _tasa_monpag; }
            set { _tasa_monpag = value; }
        }
        public bool folio_ext
        {
            get { return _folio_ext; }
            set { _folio_ext = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
