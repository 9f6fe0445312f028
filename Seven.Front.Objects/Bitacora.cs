/*
 * Holds eight values as one mutable record: the int id_oper, two DateTime values fec_ini and
 * fec_fin, the string filtro and four more int ids. It has no behaviour of its own. Callers either
 * build it empty and set the properties one by one, or pass all eight values to the full
 * constructor. In both cases each property only reads or writes its private field.
 */
using System;

namespace Seven.Front.Objects
{
    public class Bitacora
    {
        private int _id_oper;
        private DateTime _fec_ini;
        private DateTime _fec_fin;
        private string _filtro;
        private int _id_modulo;
        private int _id_app;
        private int _id_datos;
        private int _id_opc;

        /// <summary>
        /// Leaves every field at its default: the five ints at 0, both DateTime values at
        /// DateTime.MinValue and filtro at null, until setters are called.
        /// </summary>
        public Bitacora()
        {
        }

        public Bitacora(int id_oper, DateTime fec_ini, DateTime fec_fin, string filtro, int id_modulo, int id_app, int id_datos, int id_opc)
        {
            // Assigns through the property setters, which only store the value, so the result is
            // the same as writing the private fields directly.
            this.id_oper = id_oper;
            this.fec_ini = fec_ini;
            this.fec_fin = fec_fin;
            this.filtro = filtro;
            this.id_modulo = id_modulo;
            this.id_app = id_app;
            this.id_datos = id_datos;
            this.id_opc = id_opc;
        }

        public int id_oper
        {
            set { _id_oper = value; }
            get { return _id_oper; }
        }

        /// <summary>
        /// fec_ini and fec_fin are stored independently. Nothing here compares them, so the reader
        /// gets them in whatever order the caller passed.
        /// </summary>
        public DateTime fec_ini
        {
            set { _fec_ini = value; }
            get { return _fec_ini; }
        }

        public DateTime fec_fin
        {
            set { _fec_fin = value; }
            get { return _fec_fin; }
        }

        public string filtro
        {
            set { _filtro = value; }
            get { return _filtro; }
        }

        public int id_modulo
        {
            set { _id_modulo = value; }
            get { return _id_modulo; }
        }

        public int id_app
        {
            set { _id_app = value; }
            get { return _id_app; }
        }

        public int id_datos
        {
            set { _id_datos = value; }
            get { return _id_datos; }
        }

        public int id_opc
        {
            set { _id_opc = value; }
            get { return _id_opc; }
        }

    }
}
