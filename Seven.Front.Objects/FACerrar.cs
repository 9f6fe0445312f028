/*
 * Holds one record as get/set properties, with no logic and no check between fields: ids, two
 * float amounts, a string and a date. It can be built empty, or through the nine-argument
 * constructor in field order.
 */
using System;


namespace Seven.Front.Objects
{
    public class FACerrar
    {
        #region Private variables

        private int _id_faca;
        private int _id_dcto;
        private int _id_tcob;
        /// <summary>
        /// Entregado and Devol2 are float, so a double amount such as FACargo.importe has to be
        /// cast down before assignment. Nothing here relates the two amounts to each other.
        /// </summary>
        private float _Entregado;
        private float _Devol2;
        private int _id_cuenta;
        private string _TarjCred;
        /// <summary>
        /// With the empty constructor, Vencim stays at DateTime.MinValue rather than null, since
        /// DateTime is a value type. Code testing for an unset date has to compare against that
        /// value.
        /// </summary>
        private DateTime _Vencim;
        private int _id_oper;

        #endregion

        #region Constructors

        public FACerrar() { }

        public FACerrar(int id_faca, int id_dcto, int id_tcob, float Entregado, float Devol2, int id_cuenta, string TarjCred, DateTime Vencim, int id_oper)
        {
            this.id_faca = id_faca;
            this.id_dcto = id_dcto;
            this.id_tcob = id_tcob;
            this.Entregado = Entregado;
            this.Devol2 = Devol2;
            this.id_cuenta = id_cuenta;
            this.TarjCred = TarjCred;
            this.Vencim = Vencim;
            this.id_oper = id_oper;

        }
        #endregion

        #region Public Properties

        public int id_faca
        {
            get { return _id_faca; }
            set { _id_faca = value; }
        }


        public int id_dcto
        {
            get { return _id_dcto; }
            set { _id_dcto = value; }
        }


        public int id_tcob
        {
            get { return _id_tcob; }
            set { _id_tcob = value; }
        }


        public float Entregado
        {
            get { return _Entregado; }
            set { _Entregado = value; }
        }


        public float Devol2
        {
            get { return _Devol2; }
            set { _Devol2 = value; }
        }


        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }


        public string TarjCred
        {
            get { return _TarjCred; }
            set { _TarjCred = value; }
        }


        public DateTime Vencim
        {
            get { return _Vencim; }
            set { _Vencim = value; }
        }


        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }


        #endregion
    }
}
