/*
 * Stores an int id_mone, two strings cod_mone and desc_mone, two float values tasa and tasa_old,
 * and a bool eliminado. tasa_old lets one object hold an earlier value beside tasa. The class
 * never copies one into the other, so both change only through the constructor or the setters.
 */
using System;

namespace Seven.Front.Settings.Objects
{
    public class ContratoTasa
    {
        private int _id_mone;
        private String _cod_mone;
        private String _desc_mone;
        /// <summary>
        /// A float keeps only about seven significant digits, so a value such as 0.1 is stored
        /// approximately; comparing tasa with tasa_old using == can report a difference for values
        /// computed in different ways.
        /// </summary>
        private float _tasa;
        private float _tasa_old;
        /// <summary>
        /// eliminado is only a stored flag; setting it removes nothing and clears no other field.
        /// </summary>
        private bool _eliminado;

        public ContratoTasa() { }
        public ContratoTasa(int id_mone, string cod_mone, string desc_mone, float tasa, float tasa_old, bool eliminado)
        {
            this.id_mone = id_mone;
            this.cod_mone = cod_mone;
            this.desc_mone = desc_mone;
            this.tasa = tasa;
            this.tasa_old = tasa_old;
            this.eliminado = eliminado;
        }

        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }

        public string cod_mone
        {
            get { return _cod_mone; }
            set { _cod_mone = value; }
        }

        public string desc_mone
        {
            get { return _desc_mone; }
            set { _desc_mone = value; }
        }

        public float tasa
        {
            get { return _tasa; }
            set { _tasa = value; }
        }

        public float tasa_old
        {
            get { return _tasa_old; }
            set { _tasa_old = value; }
        }

        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
    }
}
