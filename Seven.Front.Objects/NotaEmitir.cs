/*
 * Gathers ten values of mixed types into one object with no logic. Each public property stores to
 * and returns its private field unchanged, and the ten-argument constructor assigns every one of
 * them through those properties.
 */
using System;

namespace Seven.Front.Objects
{
    public class NotaEmitir
    {
        private int _id_hfac;
        private int _id_tcob;
        /// <summary>
        /// tarj_cred and motivo are kept exactly as passed, including null.
        /// </summary>
        private string _tarj_cred;
        /// <summary>
        /// fec_venc is a full DateTime, and nothing here trims its time part or compares it with
        /// any other date.
        /// </summary>
        private DateTime _fec_venc;
        private int _id_cuenta;
        private string _motivo;
        private bool _credito;
        /// <summary>
        /// entregado and tasa are float, so large amounts lose cents: 1234567.89 is stored as
        /// 1234567.875.
        /// </summary>
        private float _entregado;
        private float _tasa;
        private int _id_oper;

        public NotaEmitir()
        {

        }

        /// <summary>
        /// id_hfac and id_tcob are adjacent int parameters, and entregado and tasa are adjacent
        /// floats, so a swapped pair compiles without error.
        /// </summary>
        public NotaEmitir(int id_hfac, int id_tcob, string tarj_cred, DateTime fec_venc, int id_cuenta, string motivo, bool credito, float entregado, float tasa, int id_oper)
        {
            this.id_hfac = id_hfac;
            this.id_tcob = id_tcob;
            this.tarj_cred = tarj_cred;
            this.fec_venc = fec_venc;
            this.id_cuenta = id_cuenta;
            this.motivo = motivo;
            this.credito = credito;
            this.entregado = entregado;
            this.tasa = tasa;
            this.id_oper = id_oper;

        }

        public int id_hfac
        {
            get { return _id_hfac; }
            set { _id_hfac = value; }
        }
        public int id_tcob
        {
            get { return _id_tcob; }
            set { _id_tcob = value; }
        }
        public string tarj_cred
        {
            get { return _tarj_cred; }
            set { _tarj_cred = value; }
        }
        public DateTime fec_venc
        {
            get { return _fec_venc; }
            set { _fec_venc = value; }
        }
        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }
        public string motivo
        {
            get { return _motivo; }
            set { _motivo = value; }
        }
        public bool credito
        {
            get { return _credito; }
            set { _credito = value; }
        }
        public float entregado
        {
            get { return _entregado; }
            set { _entregado = value; }
        }
        public float tasa
        {
            get { return _tasa; }
            set { _tasa = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

    }
}
