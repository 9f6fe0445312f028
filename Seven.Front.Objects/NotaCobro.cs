/*
 * Stores eleven values: four int ids, the string tarj_cred, the double amounts entregado, comision
 * and aplicado, the float tasa_monpag, the flag eliminado and the DateTime fec_venc. It does no
 * arithmetic and derives no property from another, so any relation between the amounts is left to
 * the code that fills and reads the object.
 */
using System;

namespace Seven.Front.Objects
{
    public class NotaCobro
    {
        private int _id_noco;
        private int _id_hfac;
        private int _id_tcob;
        private int _id_cuenta;
        private string _tarj_cred;
        private double _entregado;
        /// <summary>
        /// Held as a float while the amounts are doubles, so only about seven significant digits
        /// survive. For example, a rate of 1234.5678 reads back as 1234.5677490234375 once widened
        /// to double.
        /// </summary>
        private float _tasa_monpag;
        private double _comision;
        private double _aplicado;
        private bool _eliminado;
        private DateTime _fec_venc;

        /// <summary>
        /// Leaves the ids at 0, tarj_cred at null, all amounts and the rate at 0, eliminado at
        /// false and fec_venc at DateTime.MinValue.
        /// </summary>
        public NotaCobro()
        {
        }

        /// <summary>
        /// Takes the eleven values in field order. comision and aplicado are adjacent doubles, so
        /// swapping them would still compile.
        /// </summary>
        public NotaCobro(int id_noco, int id_hfac, int id_tcob, int id_cuenta, string tarj_cred, double entregado, float tasa_monpag, double comision, double aplicado, bool eliminado, DateTime fec_venc)
        {
            this.id_noco = id_noco;
            this.id_hfac = id_hfac;
            this.id_tcob = id_tcob;
            this.id_cuenta = id_cuenta;
            this.tarj_cred = tarj_cred;
            this.entregado = entregado;
            this.tasa_monpag = tasa_monpag;
            this.comision = comision;
            this.aplicado = aplicado;
            this.eliminado = eliminado;
            this.fec_venc = fec_venc;
        }

        public int id_noco
        {
            set { _id_noco = value; }
            get { return _id_noco; }
        }

        public int id_hfac
        {
            set { _id_hfac = value; }
            get { return _id_hfac; }
        }

        public int id_tcob
        {
            set { _id_tcob = value; }
            get { return _id_tcob; }
        }

        public int id_cuenta
        {
            set { _id_cuenta = value; }
            get { return _id_cuenta; }
        }

        /// <summary>
        /// tarj_cred is kept as the exact string given, with no format or length check.
        /// </summary>
        public string tarj_cred
        {
            set { _tarj_cred = value; }
            get { return _tarj_cred; }
        }

        public double entregado
        {
            set { _entregado = value; }
            get { return _entregado; }
        }

        public float tasa_monpag
        {
            set { _tasa_monpag = value; }
            get { return _tasa_monpag; }
        }

        public double comision
        {
            set { _comision = value; }
            get { return _comision; }
        }

        public double aplicado
        {
            set { _aplicado = value; }
            get { return _aplicado; }
        }

        public bool eliminado
        {
            set { _eliminado = value; }
            get { return _eliminado; }
        }

        public DateTime fec_venc
        {
            set { _fec_venc = value; }
            get { return _fec_venc; }
        }

    }
}
