/*
 * Bundles fourteen values into an object with no behaviour: int and bool fields paired by _ori and
 * _des suffixes, two strings, two DateTime bounds and two more bools. Each property is a direct
 * read and write of its private field, and the fourteen-argument constructor assigns every one
 * through those properties. No field is checked against another, so keeping the pairs and the date
 * bounds consistent is up to the code that fills the object.
 */
using System;

namespace Seven.Front.Objects
{
    public class OFTraslado
    {

        /// <summary>
        /// The _ori and _des fields are independent, and nothing prevents id_face_ori and
        /// id_face_des from being equal.
        /// </summary>
        private int _id_face_ori;
        private bool _folio_ext_ori;
        private int _id_face_des;
        private bool _folio_ext_des;
        private int _id_fact_ori;
        private int _orden_des;
        private string _motivo;
        /// <summary>
        /// cargos is a single string stored exactly as passed, with no parsing or splitting here.
        /// </summary>
        private string _cargos;
        private int _id_oper;
        private bool _fecha_fil;
        /// <summary>
        /// fecha_ini and fecha_fin are stored whether or not fecha_fil is true, and fecha_fin may
        /// come before fecha_ini.
        /// </summary>
        private DateTime _fecha_ini;
        private DateTime _fecha_fin;
        private bool _conc_fil;
        /// <summary>
        /// id_pre0 is kept regardless of conc_fil, and that bool neither clears nor checks it.
        /// </summary>
        private int _id_pre0;

        public OFTraslado()
        {

        }

        /// <summary>
        /// motivo and cargos are adjacent strings, and fecha_ini and fecha_fin are adjacent
        /// DateTimes, so swapped arguments compile; named arguments avoid that.
        /// </summary>
        public OFTraslado(int id_face_ori, bool folio_ext_ori, int id_face_des, bool folio_ext_des,
                          int id_fact_ori, int orden_des, string motivo, string cargos, int id_oper,
                          bool fecha_fil, DateTime fecha_ini, DateTime fecha_fin,
                          bool conc_fil, int id_pre0)
        {
            this.id_face_ori = id_face_ori;
            this.folio_ext_ori = folio_ext_ori;
            this.id_face_des = id_face_des;
            this.folio_ext_des = folio_ext_des;
            this.id_fact_ori = id_fact_ori;
            this.orden_des = orden_des;
            this.motivo = motivo;
            this.cargos = cargos;
            this.id_oper = id_oper;
            this.fecha_fil = fecha_fil;
            this.fecha_ini = fecha_ini;
            this.fecha_fin = fecha_fin;
            this.conc_fil = conc_fil;
            this.id_pre0 = id_pre0;

        }

        public int id_face_ori
        {
            get { return _id_face_ori; }
            set { _id_face_ori = value; }
        }
        public bool folio_ext_ori
        {
            get { return _folio_ext_ori; }
            set { _folio_ext_ori = value; }
        }
        public int id_face_des
        {
            get { return _id_face_des; }
            set { _id_face_des = value; }
        }
        public bool folio_ext_des
        {
            get { return _folio_ext_des; }
            set { _folio_ext_des = value; }
        }
        public int id_fact_ori
        {
            get { return _id_fact_ori; }
            set { _id_fact_ori = value; }
        }
        public int orden_des
        {
            get { return _orden_des; }
            set { _orden_des = value; }
        }
        public string motivo
        {
            get { return _motivo; }
            set { _motivo = value; }
        }
        public string cargos
        {
            get { return _cargos; }
            set { _cargos = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }
        public bool fecha_fil
        {
            get { return _fecha_fil; }
            set { _fecha_fil = value; }
        }
        public DateTime fecha_ini
        {
            get { return _fecha_ini; }
            set { _fecha_ini = value; }
        }
        public DateTime fecha_fin
        {
            get { return _fecha_fin; }
            set { _fecha_fin = value; }
        }
        public bool conc_fil
        {
            get { return _conc_fil; }
            set { _conc_fil = value; }
        }
        public int id_pre0
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; }
        }
    }
}
