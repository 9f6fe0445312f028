/*
 * Bundles fourteen values of mixed types (ints, strings, a DateTime, two floats and two bools)
 * into one object without any logic. Each public property is a straight read and write of its
 * private field, and the fourteen-argument constructor assigns every value through those
 * properties in parameter order. Nothing relates the fields to each other, so keeping them
 * consistent is left to whoever fills the object.
 */
using System;

namespace Seven.Front.Objects
{
    public class OFDepositoAdelantado
    {
        private int _id_face;
        private int _orden;
        private int _id_line;
        /// <summary>
        /// id_mone and id_mone_impo are separate ints, and nothing keeps them equal or different.
        /// </summary>
        private int _id_mone;
        private int _id_tcob;
        private string _tarj_cred;
        /// <summary>
        /// Left at DateTime.MinValue when the parameterless constructor is used.
        /// </summary>
        private DateTime _fec_venc;
        /// <summary>
        /// importe and entregado are float, so 1234567.89 becomes 1234567.875, and no difference
        /// between them is computed here.
        /// </summary>
        private float _importe;
        private float _entregado;
        private int _id_mone_impo;
        /// <summary>
        /// anulacion and folio_ext are plain flags here, and setting anulacion does not touch
        /// importe or any other field.
        /// </summary>
        private bool _anulacion;
        private string _motivo;
        private bool _folio_ext;
        private int _id_oper;

        public OFDepositoAdelantado()
        {
        }

        /// <summary>
        /// The first five parameters are all int, so a positional slip among id_face, orden,
        /// id_line, id_mone and id_tcob compiles silently.
        /// </summary>
        public OFDepositoAdelantado(int id_face, int orden, int id_line, int id_mone, int id_tcob, string tarj_cred, DateTime fec_venc, float importe, float entregado, int id_mone_impo, bool anulacion, string motivo, bool folio_ext, int id_oper)
        {
            this.id_face = id_face;
            this.orden = orden;
            this.id_line = id_line;
            this.id_mone = id_mone;
            this.id_tcob = id_tcob;
            this.tarj_cred = tarj_cred;
            this.fec_venc = fec_venc;
            this.importe = importe;
            this.entregado = entregado;
            this.id_mone_impo = id_mone_impo;
            this.anulacion = anulacion;
            this.motivo = motivo;
            this.folio_ext = folio_ext;
            this.id_oper = id_oper;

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
        public int id_line
        {
            get { return _id_line; }
            set { _id_line = value; }
        }
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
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
        public float importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
        public float entregado
        {
            get { return _entregado; }
            set { _entregado = value; }
        }
        public int id_mone_impo
        {
            get { return _id_mone_impo; }
            set { _id_mone_impo = value; }
        }
        public bool anulacion
        {
            get { return _anulacion; }
            set { _anulacion = value; }
        }
        public string motivo
        {
            get { return _motivo; }
            set { _motivo = value; }
        }
        public bool folio_ext
        {
            get { return _folio_ext; }
            set { _folio_ext = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

    }
}
