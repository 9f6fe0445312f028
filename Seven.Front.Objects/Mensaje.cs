/*
 * Holds seven values (two ints, three strings, a DateTime and a bool) and does nothing beyond
 * storing them. Each property reads and writes one private field directly, and the seven-argument
 * constructor sets all of them through those properties, so nothing is checked or converted on the
 * way in.
 */
using System;

namespace Seven.Front.Objects
{
    public class Mensaje
    {
        private int _id_mens;
        private int _id_face;
        private string _de;
        private string _texto;
        private string _responder_a;
        private DateTime _fecha_hora;
        private bool _eliminado;

        /// <summary>
        /// Leaves both ints at 0, the strings null, fecha_hora at DateTime.MinValue and eliminado
        /// false.
        /// </summary>
        public Mensaje()
        {

        }

        public Mensaje(int id_mens, int id_face, string de, string texto, string responder_a, DateTime fecha_hora, bool eliminado)
        {
            this.id_mens = id_mens;
            this.id_face = id_face;
            this.de = de;
            this.texto = texto;
            this.responder_a = responder_a;
            this.fecha_hora = fecha_hora;
            this.eliminado = eliminado;

        }

        public int id_mens
        {
            get { return _id_mens; }
            set { _id_mens = value; }
        }
        public int id_face
        {
            get { return _id_face; }
            set { _id_face = value; }
        }
        /// <summary>
        /// Strings are stored exactly as given, and both null and empty are accepted.
        /// </summary>
        public string de
        {
            get { return _de; }
            set { _de = value; }
        }
        public string texto
        {
            get { return _texto; }
            set { _texto = value; }
        }
        public string responder_a
        {
            get { return _responder_a; }
            set { _responder_a = value; }
        }
        public DateTime fecha_hora
        {
            get { return _fecha_hora; }
            set { _fecha_hora = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
