/*
 * Reads and writes company invoicing in SQL Server: agency and simple service lists, company
 * invoices with their concepts, prices, stays, non-lodged guests and cargos, the closing of an
 * invoice into a folio, authorized rooming guests, and credit or debit notes on closed folios.
 * Reads build a parameterized SqlCommand and hand it to FoliosBD.Consulta. The Put, closing and
 * annulment methods pass a lambda to FacturacionBD.Escribir, which runs it on MainLink and trans
 * and logs through External.PutSevenManLogSheet; most plain row writes go through
 * FacturacionBD.Guardar on top of it. Amounts move in one direction: GetFACargosPrecio prices a
 * service from concept prices through SqlPrecio, open cargos feed SqlTotales, FACerrar turns them
 * into a HOTEHFAC folio, and notes then credit or debit that folio. Concepts need an invoice, and
 * closing needs open cargos and no stays in house; PutFacturaEmpresas and PutFACargos refuse an
 * invoice once it is closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    // Facturación de empresas ("Contable"): facturas de empresa (HOTEFACA), sus conceptos (HOTEFACP,
    // HOTEFAPP), conceptos porcentuales (HOTEFACS, HOTEFASP), no alojados (HOTEFAGH, HOTEFAGN) y
    // cargos (HOTELINA); las habitaciones son las estancias (HOTEFACE) con su id_faca. Profesionales
    // autorizados desde rooming (HOTEFAPR) y el emisor de notas (HOTENOTA, HOTELNOT, HOTENOCO) sobre
    // los folios cerrados (HOTEHFAC). Tablas en database/hotel_2_6_facturacion.sql.
    // Opción de las escrituras: 1010 (operativo), como las demás páginas de operación del Front.
    public partial class Access
    {
        #region Facturacion de Empresas
        /// <summary>
        /// Every live simple service, whatever its csim_dp. GetServSimplesAgenciasComboNoDP and
        /// GetServiciosAgenciasCompDifPrecioCombo below split this same list on csim_dp = 0 and
        /// csim_dp = 1.
        /// </summary>
        public static DataTable GetServSimplesAgenciasCombo(Identidad iden)
        {
            return FoliosBD.Consulta(new SqlCommand("SELECT id_csim, cod_csim, desc_csim, tipo_csim, csim_dp, Porcentual, Valor FROM HOTECSIM WHERE eliminado = 0 ORDER BY desc_csim"), iden);
        }

        /// <summary>
        /// Los servicios simples vivos que no son de diferencia de precio.
        /// </summary>
        public static DataTable GetServSimplesAgenciasComboNoDP(Identidad iden)
        {
            return FoliosBD.Consulta(new SqlCommand("SELECT id_csim, cod_csim, desc_csim, tipo_csim, csim_dp, Porcentual, Valor FROM HOTECSIM WHERE eliminado = 0 AND csim_dp = 0 ORDER BY desc_csim"), iden);
        }

        /// <summary>
        /// Los servicios simples vivos que componen el servicio de agencia id_cfag, en su orden.
        /// </summary>
        public static DataTable GetServSimplesAgenciasXSA(int id_cfag, Identidad iden)
        {
            // HOTECFAG_CSIM links agency services to simple services. Both the link and the simple
            // service must be live, so deleting either one drops the row. Ties on orden fall back
            // to the description.
            SqlCommand cmd = new SqlCommand("SELECT s.id_csim, s.cod_csim, s.desc_csim, s.tipo_csim, s.Porcentual, s.Valor, x.orden " +
                                            "FROM HOTECFAG_CSIM x JOIN HOTECSIM s ON s.id_csim = x.id_csim " +
                                            "WHERE x.id_cfag = @id_cfag AND x.eliminado = 0 AND s.eliminado = 0 ORDER BY x.orden, s.desc_csim");
            cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Live agency services ordered by code. id_uhab is returned too, and
        /// GetServiciosAgenciasNoUhabCombo below keeps only the rows where it is 0.
        /// </summary>
        public static DataTable GetServiciosAgenciasCombo(Identidad iden)
        {
            return FoliosBD.Consulta(new SqlCommand("SELECT id_cfag, cod_cfag, desc_cfag, tipo_cfag, id_uhab, id_ralo FROM HOTECFAG WHERE eliminado = 0 ORDER BY cod_cfag"), iden);
        }

        /// <summary>
        /// Con los eliminados (Hiddens.ServAgen lee tipo_cfag de todos).
        /// </summary>
        public static DataTable GetServiciosAgenciasComboAll(Identidad iden)
        {
            // Has no eliminado filter, unlike the other combos, and returns eliminado as a column
            // so a row for a deleted service can still be told apart.
            return FoliosBD.Consulta(new SqlCommand("SELECT id_cfag, cod_cfag, desc_cfag, tipo_cfag, id_uhab, id_ralo, eliminado FROM HOTECFAG ORDER BY cod_cfag"), iden);
        }

        /// <summary>
        /// Los servicios de agencia vivos que no van ligados a un uso de habitación.
        /// </summary>
        public static DataTable GetServiciosAgenciasNoUhabCombo(Identidad iden)
        {
            return FoliosBD.Consulta(new SqlCommand("SELECT id_cfag, cod_cfag, desc_cfag, tipo_cfag, id_uhab, id_ralo FROM HOTECFAG WHERE eliminado = 0 AND id_uhab = 0 ORDER BY cod_cfag"), iden);
        }

        /// <summary>
        /// Los servicios simples de diferencia de precio.
        /// </summary>
        public static DataTable GetServiciosAgenciasCompDifPrecioCombo(Identidad iden)
        {
            return FoliosBD.Consulta(new SqlCommand("SELECT id_csim, cod_csim, desc_csim FROM HOTECSIM WHERE eliminado = 0 AND csim_dp = 1 ORDER BY desc_csim"), iden);
        }

        /// <summary>
        /// Los servicios simples que pueden componer un servicio de agencia (los que no son de
        /// diferencia de precio).
        /// </summary>
        public static DataTable GetServiciosAgenciasServiciosSimplesCombo(Identidad iden)
        {
            // Same rows as GetServSimplesAgenciasComboNoDP, with only the three combo columns.
            return FoliosBD.Consulta(new SqlCommand("SELECT id_csim, cod_csim, desc_csim FROM HOTECSIM WHERE eliminado = 0 AND csim_dp = 0 ORDER BY desc_csim"), iden);
        }

        /// <summary>
        /// Las estancias en casa: id_face y "habitación - primer huésped".
        /// </summary>
        public static DataTable GetOFHabitacionesFoliosExtCombo(Identidad iden)
        {
            // SqlEstancias ends with a space, but FoliosBD.EnCasa is joined with no spaces around
            // it. The EnCasa text itself therefore has to keep WHERE and ORDER BY apart.
            return FoliosBD.Consulta(new SqlCommand(FacturacionBD.SqlEstancias + "WHERE" + FoliosBD.EnCasa + "ORDER BY h.habitacion"), iden);
        }

        /// <summary>
        /// Las estancias de la lista id_face (ids separados por comas), con la misma forma que el
        /// combo de habitaciones de folios externos.
        /// </summary>
        public static DataTable GetOFHabiFoliosExt(string id_face, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("");
            // The command has to exist before Lista runs, because Lista receives it along with the
            // prefix @f. The command text is only set afterwards, once the list is known.
            string lista = FoliosBD.Lista(id_face, "@f", cmd);
            // An empty list would leave IN () in the SQL, which SQL Server rejects, so 0 is placed
            // in the list instead.
            if (lista == "")
                lista = "0";
            cmd.CommandText = FacturacionBD.SqlEstancias + "WHERE e.id_face IN (" + lista + ") ORDER BY h.habitacion";
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Las líneas abiertas del folio id_fact (folio de estancia o, con folio_ext, de folio
        /// externo), filtradas por fecha de cargo y por servicio. total es el importe en la moneda
        /// base (importe * tasa).
        /// </summary>
        public static DataTable GetOFFacturaDetalle(int id_fact, bool folio_ext, OFFacturaDetFiltro elemento2, Identidad iden)
        {
            // Takes only open (id_hfac = 0) and live lines. The join to HOTEFACT with f.folio_ext
            // = @folio_ext returns nothing when id_fact belongs to the other kind of folio. Code
            // and description come from HOTECON0 when it matches, else from HOTETCOB, else ''.
            // Each filter is a bit flag plus a value; with the flag at 0 its condition is true for
            // every row. Example: importe 50 and tasa 1.2 give total 60.0000.
            SqlCommand cmd = new SqlCommand("SELECT l.id_line, l.id_fact, l.fecha_cargo, l.id_pre0, l.id_con0, COALESCE(c.cod_con0, t.cod_tcob, '') AS cod_con0, " +
                                            " COALESCE(c.desc_con0, t.desc_tcob, '') AS desc_con0, l.importe, l.tasa, ROUND(l.importe * l.tasa, 4) AS total, " +
                                            " l.manual, l.corrige_a, l.motivo " +
                                            "FROM HOTELINE l JOIN HOTEFACT f ON f.id_fact = l.id_fact LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 " +
                                            " LEFT JOIN HOTETCOB t ON t.id_tcob = l.id_tcob " +
                                            "WHERE l.id_fact = @id_fact AND f.folio_ext = @folio_ext AND l.id_hfac = 0 AND l.eliminado = 0 " +
                                            " AND (@Fil_fecha = 0 OR (l.fecha_cargo >= @d_fecha AND l.fecha_cargo < @h_fecha)) " +
                                            " AND (@Fil_id_con0 = 0 OR l.id_con0 = @id_con0) " +
                                            "ORDER BY l.fecha_cargo, l.id_line");
            cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
            cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = folio_ext;
            // The SQL refers to @Fil_fecha, @d_fecha and @h_fecha, so FiltroFecha must add them
            // from the prefix "fecha". The range is half-open: fecha_cargo >= @d_fecha and <
            // @h_fecha.
            FoliosBD.FiltroFecha(cmd, "fecha", elemento2.Fil_Fecha, elemento2.Fil_Fecha_modo, elemento2.vFil_Fecha, elemento2.vFil_Fecha2);
            // @id_con0 is added even when Fil_id_con0 is off, because the SQL names it in every
            // case.
            cmd.Parameters.Add("@Fil_id_con0", SqlDbType.Bit).Value = elemento2.Fil_id_con0;
            cmd.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento2.vFil_id_con0;
            return FoliosBD.Consulta(cmd, iden);
        }
        #endregion

        #region FacturacionEmpresas
        /// <summary>
        /// Facturas de empresa: la de elemento.id_faca (si no es 0) o las que pasen los filtros
        /// activos; con Eliminado también las eliminadas. La moneda es la del contrato (la de
        /// HOTETABL sin contrato), Prepagado el importe del prepago id_dega, id_cuenta la cuenta del
        /// contrato y total la suma de sus cargos.
        /// </summary>
        public static DataTable GetFacturaEmpresas(FacturaEmpresa elemento, FacturaEmpresaFiltro p1, bool Eliminado, Identidad iden)
        {
            // SqlFacturas ends with a space, so the WHERE follows it directly. With id_faca 0 the
            // invoices are chosen by the filters alone. A non-zero id_faca narrows the result to
            // that invoice, but any active filter still applies on top of it. Newest invoices come
            // first.
            SqlCommand cmd = new SqlCommand(FacturacionBD.SqlFacturas +
                                            "WHERE (@id_faca = 0 OR a.id_faca = @id_faca) AND (@Eliminado = 1 OR a.eliminado = 0) " +
                                            " AND (@Fil_nro_folio = 0 OR a.nro_folio = @nro_folio) " +
                                            " AND (@Fil_id_cont = 0 OR a.id_cont = @id_cont) " +
                                            " AND (@Fil_referencia = 0 OR a.referencia LIKE @referencia) " +
                                            " AND (@Fil_ent = 0 OR (a.fecha_desde >= @d_ent AND a.fecha_desde < @h_ent)) " +
                                            " AND (@Fil_sal = 0 OR (a.fecha_hasta >= @d_sal AND a.fecha_hasta < @h_sal)) " +
                                            "ORDER BY a.id_faca DESC");
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
            cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
            cmd.Parameters.Add("@Fil_nro_folio", SqlDbType.Bit).Value = p1.Fil_nro_folio;
            cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = p1.vFil_nro_folio;
            cmd.Parameters.Add("@Fil_id_cont", SqlDbType.Bit).Value = p1.Fil_id_cont;
            cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = p1.vFil_id_cont;
            cmd.Parameters.Add("@Fil_referencia", SqlDbType.Bit).Value = p1.Fil_referencia;
            // The parameter is 42 characters long: PutFacturaEmpresas writes referencia as 40
            // characters, and the two wildcards add two more. Example: " 123 " becomes %123%,
            // which matches any reference containing 123. A null value becomes %%, which matches
            // every non-null reference.
            cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 42).Value = "%" + (p1.vFil_referencia ?? "").Trim() + "%";
            // Entry dates filter fecha_desde through @Fil_ent, @d_ent and @h_ent. Departure dates
            // filter fecha_hasta through the matching sal parameters.
            FoliosBD.FiltroFecha(cmd, "ent", p1.Fil_fecha_ent, p1.Fil_fecha_ent_modo, p1.vFil_fecha_ent, p1.vFil_fecha_ent2);
            FoliosBD.FiltroFecha(cmd, "sal", p1.Fil_fecha_sal, p1.Fil_fecha_sal_modo, p1.vFil_fecha_sal, p1.vFil_fecha_sal2);
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Listado de facturas de empresa: la de elemento.id_faca o, con 0, todas (con Eliminado
        /// también las eliminadas), con la misma forma que GetFacturaEmpresas.
        /// </summary>
        public static DataTable RepFacturaEmpresas(FacturaEmpresa elemento, bool Eliminado, Identidad iden)
        {
            // Returns the same columns as GetFacturaEmpresas with no filters, ordered by start
            // date and then by id_faca.
            SqlCommand cmd = new SqlCommand(FacturacionBD.SqlFacturas +
                                            "WHERE (@id_faca = 0 OR a.id_faca = @id_faca) AND (@Eliminado = 1 OR a.eliminado = 0) " +
                                            "ORDER BY a.fecha_desde, a.id_faca");
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
            cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Crea (id_faca 0: nro_cheque del consecutivo de cheques si viene 0), modifica o, con
        /// eliminado, elimina una factura de empresa. Devuelve su id; -1 si ya está cerrada.
        /// </summary>
        public static int PutFacturaEmpresas(FacturaEmpresa elemento, Identidad iden)
        {
            // The lambda's return value becomes the method's return value; FacturacionBD.Escribir
            // adds its own refusal value when the user lacks the option.
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                // Cerrada is also true for an invoice that is missing or deleted, so editing or
                // deleting any of those returns -1 without writing or logging. New invoices
                // (id_faca 0) skip this check.
                if (elemento.id_faca != 0 && FacturacionBD.Cerrada(elemento.id_faca, MainLink, trans))
                    return -1;
                int nro_cheque = elemento.nro_cheque;
                // Applies only on creation: a non-zero cheque number from the caller is kept as
                // given. An update always writes elemento.nro_cheque unchanged. Consecutivo runs
                // inside the same transaction as the insert.
                if (elemento.id_faca == 0 && nro_cheque == 0)
                    nro_cheque = FoliosBD.Consecutivo("consec_cheque", MainLink, trans);
                // One parameter set serves three statements. The INSERT returns SCOPE_IDENTITY.
                // Deletion only sets eliminado = 1 and leaves the other columns as they are. The
                // update rewrites every editable column. id_oper is written only on insert, so the
                // operator who created the invoice stays on it through later edits. Each variant
                // ends with a SELECT of Id, and that value ends up in ret.
                SqlCommand cmd = new SqlCommand(elemento.id_faca == 0
                    ? "INSERT INTO HOTEFACA (id_cardex, id_dcto, serv_entrada, id_dega, id_cont, fecha_desde, fecha_hasta, observaciones, referencia, " +
                      " fecha_faca, nro_cheque, tasa, fecha_cobro, modificada, id_oper, eliminado) VALUES (@id_cardex, @id_dcto, @serv_entrada, @id_dega, " +
                      " @id_cont, @fecha_desde, @fecha_hasta, @observaciones, @referencia, @fecha_faca, @nro_cheque, @tasa, @fecha_cobro, @modificada, @id_oper, 0); " +
                      "SELECT SCOPE_IDENTITY() AS Id"
                    : elemento.eliminado
                    ? "UPDATE HOTEFACA SET eliminado = 1 WHERE id_faca = @id_faca; SELECT @id_faca AS Id"
                    : "UPDATE HOTEFACA SET id_cardex = @id_cardex, id_dcto = @id_dcto, serv_entrada = @serv_entrada, id_dega = @id_dega, id_cont = @id_cont, " +
                      " fecha_desde = @fecha_desde, fecha_hasta = @fecha_hasta, observaciones = @observaciones, referencia = @referencia, fecha_faca = @fecha_faca, " +
                      " nro_cheque = @nro_cheque, tasa = @tasa, fecha_cobro = @fecha_cobro, modificada = @modificada WHERE id_faca = @id_faca; SELECT @id_faca AS Id");
                // Every parameter is added whatever the branch; the deletion statement ignores the
                // ones it does not name. Null text becomes ''.
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                cmd.Parameters.Add("@serv_entrada", SqlDbType.Int).Value = elemento.serv_entrada;
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = elemento.fecha_desde;
                cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = elemento.fecha_hasta;
                cmd.Parameters.Add("@observaciones", SqlDbType.VarChar, 1000).Value = elemento.observaciones ?? "";
                cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = elemento.referencia ?? "";
                cmd.Parameters.Add("@fecha_faca", SqlDbType.DateTime).Value = elemento.fecha_faca;
                cmd.Parameters.Add("@nro_cheque", SqlDbType.Int).Value = nro_cheque;
                cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = elemento.tasa;
                cmd.Parameters.Add("@fecha_cobro", SqlDbType.DateTime).Value = elemento.fecha_cobro;
                cmd.Parameters.Add("@modificada", SqlDbType.Bit).Value = elemento.modificada;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                // Accion yields Crear, Modificar or Eliminar from id_faca and eliminado. The log
                // runs on the same connection and transaction as the write.
                External.PutSevenManLogSheet(FacturacionBD.OPCION, FacturacionBD.Accion(elemento.id_faca, elemento.eliminado) + " Factura de Empresa [" + ret + ": " + elemento.referencia + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Servicios de agencia del contrato id_cont con precio (distinto de 0) en algún periodo que
        /// toque FecIni - FecFin.
        /// </summary>
        public static DataTable GetFAServiciosAgenciaCombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            // The existe argument is pasted into the SQL, so only EXISTS or NOT EXISTS belongs
            // there. Together, this method and GetFAServiciosAgenciaPorcCombo split the contract's
            // services into two sets.
            return FoliosBD.Consulta(FacturacionBD.ComandoServiciosContrato(id_cont, FecIni, FecFin, "EXISTS"), iden);
        }

        /// <summary>
        /// Servicios de agencia de los conceptos (y conceptos porcentuales) vivos de la factura
        /// id_faca que tocan FecIni - FecFin.
        /// </summary>
        public static DataTable GetFAServiciosAgenciaXFACombo(int id_faca, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            // The first half takes live concepts whose dates overlap the range (desde <= FecFin
            // and hasta >= FecIni). The second half takes percentage concepts hanging from such
            // concepts, tested on the parent's dates. UNION removes duplicate id_ccon values.
            // Example: for a range from the 5th to the 10th, a concept from the 1st to the 5th
            // matches and one from the 11th to the 20th does not.
            SqlCommand cmd = new SqlCommand("SELECT DISTINCT cc.id_ccon, a.id_cfag, a.cod_cfag, a.desc_cfag FROM (" +
                                            " SELECT p.id_ccon FROM HOTEFACP p WHERE p.id_faca = @id_faca AND p.eliminado = 0 AND p.fecha_desde <= @FecFin AND p.fecha_hasta >= @FecIni " +
                                            " UNION SELECT s.id_ccon FROM HOTEFACS s JOIN HOTEFACP p ON p.id_facp = s.id_facp " +
                                            "  WHERE p.id_faca = @id_faca AND p.eliminado = 0 AND s.eliminado = 0 AND p.fecha_desde <= @FecFin AND p.fecha_hasta >= @FecIni) x " +
                                            "JOIN HOTECCON cc ON cc.id_ccon = x.id_ccon JOIN HOTECFAG a ON a.id_cfag = cc.id_cfag ORDER BY a.cod_cfag");
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = id_faca;
            // Times are dropped, so a range ending on a date still includes concepts that start
            // that day.
            cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
            cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Servicios de agencia del contrato sin precio en FecIni - FecFin: los que se cobran como
        /// porcentaje de otro concepto.
        /// </summary>
        public static DataTable GetFAServiciosAgenciaPorcCombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            return FoliosBD.Consulta(FacturacionBD.ComandoServiciosContrato(id_cont, FecIni, FecFin, "NOT EXISTS"), iden);
        }

        /// <summary>
        /// 1 si la factura se puede cerrar; -1 si no existe, está eliminada o ya cerrada; -2 si tiene
        /// habitaciones en casa; 0 si no tiene cargos abiertos.
        /// </summary>
        public static int FAValidar(int id_faca, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand(FacturacionBD.SqlValidar);
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = id_faca;
            // SqlValidar always yields exactly one row, so Rows[0] is present; its Id is parsed
            // from text.
            return int.Parse(FoliosBD.Consulta(cmd, iden).Rows[0]["Id"].ToString());
        }
        #endregion

        #region Conceptos de Contable
        /// <summary>
        /// Returns the live concepts of the invoice, earliest first. The LEFT JOINs keep a concept
        /// whose contract service or agency service is missing; it shows id_cfag 0 and an empty
        /// code.
        /// </summary>
        public static DataTable GetFAConceptos(int id_faca, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT p.id_facp, p.id_faca, p.id_ccon, COALESCE(cc.id_cfag, 0) AS id_cfag, COALESCE(a.cod_cfag, '') AS cod_cfag, " +
                                            " COALESCE(a.desc_cfag, '') AS desc_cfag, p.fecha_desde, p.fecha_hasta, p.cantidad_p, p.eliminado " +
                                            "FROM HOTEFACP p LEFT JOIN HOTECCON cc ON cc.id_ccon = p.id_ccon LEFT JOIN HOTECFAG a ON a.id_cfag = cc.id_cfag " +
                                            "WHERE p.id_faca = @id AND p.eliminado = 0 ORDER BY p.fecha_desde, p.id_facp");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_faca;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Crea, modifica o elimina un concepto. Al crearlo toma los precios del contrato: uno por
        /// periodo de su temporada que toque las fechas del concepto, recortado a ellas.
        /// </summary>
        public static int PutFAConceptos(FAConcepto elemento, Identidad iden)
        {
            // Guardar runs the parameter lambda again for the alAlta statement, so @id_ccon,
            // @fecha_desde and @fecha_hasta are present and @Id holds the new id_facp. Price rows
            // are generated only on creation. Changing a concept's dates later leaves its HOTEFAPP
            // rows as they were.
            return FacturacionBD.Guardar(iden, "HOTEFACP", "id_facp", elemento.id_facp, elemento.eliminado, "Concepto de Factura de Empresa",
                new string[] { "id_faca", "id_ccon", "fecha_desde", "fecha_hasta", "cantidad_p" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                    cmd.Parameters.Add("@id_ccon", SqlDbType.Int).Value = elemento.id_ccon;
                    // Dates are stored without time; SqlPrecio counts days between these bounds.
                    cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = elemento.fecha_desde.Date;
                    cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = elemento.fecha_hasta.Date;
                    cmd.Parameters.Add("@cantidad_p", SqlDbType.SmallInt).Value = elemento.cantidad_p;
                },
                "INSERT INTO HOTEFAPP (id_facp, fecha_1, fecha_2, precio) " +
                "SELECT @Id, GREATEST(pe.fecha_desde, @fecha_desde), LEAST(pe.fecha_hasta, @fecha_hasta), d.precio " +
                "FROM HOTECCON_DET d JOIN HOTECCON cc ON cc.id_ccon = d.id_ccon JOIN HOTECONT c ON c.id_cont = cc.id_cont " +
                " JOIN HOTEPERI pe ON pe.id_peri = d.id_peri AND pe.id_temp = c.id_temp " +
                "WHERE d.id_ccon = @id_ccon AND pe.fecha_desde <= @fecha_hasta AND pe.fecha_hasta >= @fecha_desde ORDER BY pe.fecha_desde");
        }

        /// <summary>
        /// Returns the live price rows of one concept, earliest first. SqlPrecio multiplies each
        /// one by the days it shares with the concept.
        /// </summary>
        public static DataTable GetFAConceptoPrecio(int id_facp, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT id_fapp, id_facp, fecha_1, fecha_2, precio, eliminado FROM HOTEFAPP WHERE id_facp = @id AND eliminado = 0 ORDER BY fecha_1, id_fapp");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_facp;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// A plain write with no alAlta and no validation. Dates lose their time, as in the
        /// generated price rows.
        /// </summary>
        public static int PutFAConceptoPrecio(FAConceptoPrecio elemento, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTEFAPP", "id_fapp", elemento.id_fapp, elemento.eliminado, "Precio de Concepto de Factura de Empresa",
                new string[] { "id_facp", "fecha_1", "fecha_2", "precio" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_facp", SqlDbType.Int).Value = elemento.id_facp;
                    cmd.Parameters.Add("@fecha_1", SqlDbType.DateTime).Value = elemento.fecha_1.Date;
                    cmd.Parameters.Add("@fecha_2", SqlDbType.DateTime).Value = elemento.fecha_2.Date;
                    cmd.Parameters.Add("@precio", SqlDbType.Money).Value = elemento.precio;
                }, "");
        }

        /// <summary>
        /// Returns the live percentage concepts hanging from the concept id_facp. Each one has its
        /// own contract service and cantidad_s.
        /// </summary>
        public static DataTable GetFAConceptosPorcentual(int id_facp, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT s.id_facs, s.id_facp, s.id_ccon, COALESCE(cc.id_cfag, 0) AS id_cfag, COALESCE(a.cod_cfag, '') AS cod_cfag, " +
                                            " COALESCE(a.desc_cfag, '') AS desc_cfag, s.cantidad_s, s.eliminado " +
                                            "FROM HOTEFACS s LEFT JOIN HOTECCON cc ON cc.id_ccon = s.id_ccon LEFT JOIN HOTECFAG a ON a.id_cfag = cc.id_cfag " +
                                            "WHERE s.id_facp = @id AND s.eliminado = 0 ORDER BY s.id_facs");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_facp;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// A percentage concept has no prices of its own. Its amount comes from the parent
        /// concept's HOTEFAPP prices times its HOTEFASP percentages, as SqlPrecio computes it.
        /// </summary>
        public static int PutFAConceptosPorcentual(FAConceptoPorcentual elemento, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTEFACS", "id_facs", elemento.id_facs, elemento.eliminado, "Concepto Porcentual de Factura de Empresa",
                new string[] { "id_facp", "id_ccon", "cantidad_s" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_facp", SqlDbType.Int).Value = elemento.id_facp;
                    cmd.Parameters.Add("@id_ccon", SqlDbType.Int).Value = elemento.id_ccon;
                    cmd.Parameters.Add("@cantidad_s", SqlDbType.SmallInt).Value = elemento.cantidad_s;
                }, "");
        }

        /// <summary>
        /// Returns the live percentages of a percentage concept, earliest first. SqlPrecio
        /// intersects their fecha_1 to fecha_2 ranges with the parent's price ranges.
        /// </summary>
        public static DataTable GetFAConceptosPorcentualPorc(int id_facs, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT id_fasp, id_facs, fecha_1, fecha_2, porciento, eliminado FROM HOTEFASP WHERE id_facs = @id AND eliminado = 0 ORDER BY fecha_1, id_fasp");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_facs;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// porciento is a plain percentage: SqlPrecio divides it by 100, so 15 means 15 %.
        /// </summary>
        public static int PutFAConceptosPorcentualPorc(FAConceptoPorcentualPorc elemento, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTEFASP", "id_fasp", elemento.id_fasp, elemento.eliminado, "Porcentaje de Concepto de Factura de Empresa",
                new string[] { "id_facs", "fecha_1", "fecha_2", "porciento" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_facs", SqlDbType.Int).Value = elemento.id_facs;
                    cmd.Parameters.Add("@fecha_1", SqlDbType.DateTime).Value = elemento.fecha_1.Date;
                    cmd.Parameters.Add("@fecha_2", SqlDbType.DateTime).Value = elemento.fecha_2.Date;
                    cmd.Parameters.Add("@porciento", SqlDbType.Float).Value = elemento.porciento;
                }, "");
        }
        #endregion

        #region Habitaciones de Contable
        /// <summary>
        /// modo 1: las estancias de la factura id_faca; otro: las estancias en casa que no están en
        /// ninguna factura de empresa. nombre es el primer huésped y pax cuántos tiene.
        /// </summary>
        public static DataTable GetFAHabitaciones(int modo, int id_faca, Identidad iden)
        {
            // PrimerHuesped is pasted in as the SQL expression for the name, and pax counts the
            // stay's live HOTEFACN rows. modo 1 lists the invoice's stays, whether in house or
            // checked out. Any other modo lists only stays that are neither checked out (check_out
            // = 0) nor assigned (id_faca = 0), which are the candidates to add; id_faca is then
            // ignored.
            SqlCommand cmd = new SqlCommand("SELECT e.id_face, COALESCE(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS nombre, " +
                                            " (SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0) AS pax, COALESCE(r.cod_ralo, '') AS cod_ralo, " +
                                            " e.fecha_ent, e.fecha_sal, e.id_faca, e.eliminado " +
                                            "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTERALO r ON r.id_ralo = e.id_ralo " +
                                            "WHERE e.eliminado = 0 AND ((@modo = 1 AND e.id_faca = @id_faca) OR (@modo <> 1 AND e.id_faca = 0 AND e.check_out = 0)) " +
                                            "ORDER BY h.habitacion, e.id_face");
            cmd.Parameters.Add("@modo", SqlDbType.Int).Value = modo;
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = id_faca;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Pone la estancia elemento.id_face en la factura id_faca o, con eliminado, la saca.
        /// </summary>
        public static int PutFAHabitaciones(FAHabitacion elemento, int id_faca, Identidad iden)
        {
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                SqlCommand cmd = new SqlCommand("UPDATE HOTEFACE SET id_faca = @id_faca WHERE id_face = @id_face; SELECT @id_face AS Id");
                // Removing a stay writes 0, the unassigned value that the candidate list of
                // GetFAHabitaciones looks for. The stay's current invoice is not checked, so
                // removal detaches the stay from whatever invoice it is on.
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.eliminado ? 0 : id_faca;
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                // Returns id_face, not id_faca, in both directions.
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                // The log shows the id_faca passed in, even when removing.
                External.PutSevenManLogSheet(FacturacionBD.OPCION, (elemento.eliminado ? "Quitar" : "Asignar") + " Habitación de Factura de Empresa [" + id_faca + ": " + elemento.habitacion + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region No Alojados de Contable
        /// <summary>
        /// Returns the live non-lodged groups of the invoice by entry date. pax counts the live
        /// names in HOTEFAGN, and the LEFT JOIN keeps a group whose id_ralo is missing.
        /// </summary>
        public static DataTable GetFANoAlojados(int id_faca, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT g.id_fagh, g.id_faca, g.fecha_ent, g.fecha_sal, g.id_ralo, COALESCE(r.cod_ralo, '') AS cod_ralo, COALESCE(r.desc_ralo, '') AS desc_ralo, " +
                                            " (SELECT COUNT(*) FROM HOTEFAGN n WHERE n.id_fagh = g.id_fagh AND n.eliminado = 0) AS pax, g.eliminado " +
                                            "FROM HOTEFAGH g LEFT JOIN HOTERALO r ON r.id_ralo = g.id_ralo WHERE g.id_faca = @id AND g.eliminado = 0 ORDER BY g.fecha_ent, g.id_fagh");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_faca;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Dates are stored without time, like the other date columns written here.
        /// </summary>
        public static int PutFANoAlojados(FANoAlojado elemento, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTEFAGH", "id_fagh", elemento.id_fagh, elemento.eliminado, "No Alojados de Factura de Empresa",
                new string[] { "id_faca", "fecha_ent", "fecha_sal", "id_ralo" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                    cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent.Date;
                    cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal.Date;
                    cmd.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.id_ralo;
                }, "");
        }

        /// <summary>
        /// Returns the live names of one group in creation order.
        /// </summary>
        public static DataTable GetFANoAlojadosNombres(int id_fagh, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT id_fagn, id_fagh, nombre, eliminado FROM HOTEFAGN WHERE id_fagh = @id AND eliminado = 0 ORDER BY id_fagn");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_fagh;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// nombre is sent as VarChar 60; null becomes ''.
        /// </summary>
        public static int PutFANoAlojadosNombres(FANoAlojadoNombre elemento, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTEFAGN", "id_fagn", elemento.id_fagn, elemento.eliminado, "Nombre de No Alojado de Factura de Empresa",
                new string[] { "id_fagh", "nombre" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_fagh", SqlDbType.Int).Value = elemento.id_fagh;
                    cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 60).Value = elemento.nombre ?? "";
                }, "");
        }
        #endregion

        #region Detalle de cargos de Contable
        /// <summary>
        /// Detalle de un cargo para Print.FACargoDetalle (tabla 0).
        /// </summary>
        public static DataSet GetFACargoDetalle(int id_lina, Identidad iden)
        {
            // Operator and terminal names come from the SEVEN_MAN database through a three-part
            // name built from Configuracion.SEVEN_MAN_DB. The LEFT JOINs keep the line when either
            // name is missing and show '' in its place.
            string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
            SqlCommand cmd = new SqlCommand("SELECT l.id_lina, l.id_faca, l.fecha_cargo, COALESCE(a.cod_cfag, '') AS cod_cfag, COALESCE(a.desc_cfag, '') AS desc_cfag, " +
                                            " l.importe, l.corrige_a, l.manual, COALESCE(o.nombre, '') AS operador, COALESCE(te.nombre, '') AS nterminal, l.motivo, l.simples " +
                                            "FROM HOTELINA l LEFT JOIN HOTECFAG a ON a.id_cfag = l.id_cfag LEFT JOIN " + man + "[Operador] o ON o.id_oper = l.id_oper " +
                                            " LEFT JOIN " + man + "[Terminales] te ON te.id_terminal = l.id_terminal " +
                                            "WHERE l.id_lina = @id_lina");
            cmd.Parameters.Add("@id_lina", SqlDbType.Int).Value = id_lina;
            return FoliosBD.ConsultaDS(cmd, iden);
        }
        #endregion

        #region Cabecera de Contable
        /// <summary>
        /// Importe del servicio de agencia id_cfag en la factura: por cada concepto vivo del servicio,
        /// precio * cantidad_p por cada día de sus precios dentro de las fechas del concepto (un
        /// concepto de un solo día cuenta uno); y por cada concepto porcentual del servicio, el
        /// porcentaje del precio del concepto padre * cantidad_s por cada día en que coinciden.
        /// </summary>
        public static float GetFACargosPrecio(int id_faca, int id_cfag, Identidad iden)
        {
            // An empty simples list makes GetFACargosCompPrecio return the whole SqlPrecio amount.
            return GetFACargosCompPrecio(id_faca, id_cfag, "", iden);
        }

        /// <summary>
        /// La parte del importe del servicio id_cfag que corresponde a los servicios simples de la
        /// lista simples (ids separados por comas) de los que se compone: su Valor es un porcentaje
        /// del importe si son Porcentual, un importe fijo si no. Sin lista, el importe entero.
        /// </summary>
        public static float GetFACargosCompPrecio(int id_faca, int id_cfag, string simples, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("");
            // Lista receives the prefix @s and the command. An empty list selects the whole amount
            // without reading HOTECFAG_CSIM.
            string lista = FoliosBD.Lista(simples, "@s", cmd);
            cmd.CommandText = lista == ""
                ? "SELECT " + FacturacionBD.SqlPrecio + " AS precio"
                : "SELECT ROUND(" + FacturacionBD.SqlPrecio + " * COALESCE(SUM(CASE WHEN s.Porcentual = 1 THEN s.Valor ELSE 0 END), 0) / 100 " +
                  " + COALESCE(SUM(CASE WHEN s.Porcentual = 1 THEN 0 ELSE s.Valor END), 0), 2) AS precio " +
                  "FROM HOTECFAG_CSIM x JOIN HOTECSIM s ON s.id_csim = x.id_csim WHERE x.id_cfag = @id_cfag AND x.eliminado = 0 AND x.id_csim IN (" + lista + ")";
            // Both parameters are needed in either branch, because SqlPrecio uses @id_faca and
            // @id_cfag.
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = id_faca;
            cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
            return float.Parse(FoliosBD.Consulta(cmd, iden).Rows[0]["precio"].ToString());
        }

        /// <summary>
        /// Los cargos de la factura (abiertos y ya facturados); total es el importe en la moneda base
        /// (importe * tasa de la factura) y corregido dice si otra línea lo corrige.
        /// </summary>
        public static DataTable GetFACargos(int id_faca, Identidad iden)
        {
            // There is no id_hfac filter, unlike SqlTotales, so invoiced lines appear as well and
            // id_hfac tells them apart. total uses the invoice's tasa, not a per-line rate.
            // corregido counts the live lines whose corrige_a points here. Example: importe 80 and
            // tasa 1.25 give total 100.0000.
            SqlCommand cmd = new SqlCommand("SELECT l.id_lina, l.id_faca, l.id_cfag, COALESCE(a.cod_cfag, '') AS cod_cfag, COALESCE(a.desc_cfag, '') AS desc_cfag, l.simples, " +
                                            " l.fecha_cargo, l.fecha_hotelera, l.importe, ROUND(l.importe * f.tasa, 4) AS total, l.corrige_a, l.motivo, l.manual, l.id_oper, l.id_hfac, " +
                                            " (SELECT COUNT(*) FROM HOTELINA c WHERE c.corrige_a = l.id_lina AND c.eliminado = 0) AS corregido " +
                                            "FROM HOTELINA l JOIN HOTEFACA f ON f.id_faca = l.id_faca LEFT JOIN HOTECFAG a ON a.id_cfag = l.id_cfag " +
                                            "WHERE l.id_faca = @id AND l.eliminado = 0 ORDER BY l.fecha_cargo, l.id_lina");
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_faca;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Con cargo, carga importe del servicio id_cfag (de los simples de la lista, si la hay) a la
        /// factura; sin él, corrige la línea id_lina con una línea de su importe en negativo y el
        /// motivo. Devuelve la línea nueva; -1 si la factura no está abierta o la línea no se puede
        /// corregir (no es de la factura, ya está corregida o es una corrección).
        /// </summary>
        public static int PutFACargos(FACargo elemento, Identidad iden)
        {
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                // Both branches need an open invoice. A missing, deleted or closed invoice returns
                // -1 with nothing written.
                if (FacturacionBD.Cerrada(elemento.id_faca, MainLink, trans))
                    return -1;
                SqlCommand cmd;
                if (elemento.cargo)
                {
                    // A new cargo keeps the list of simples it was priced from and the amount the
                    // caller sent. fecha_cargo is the server clock, fecha_hotelera comes from
                    // FoliosBD.FechaHotelera, and manual is 1. id_lina is not used on this path.
                    cmd = new SqlCommand("INSERT INTO HOTELINA (id_faca, id_cfag, simples, importe, fecha_cargo, fecha_hotelera, manual, id_oper, id_terminal, motivo) " +
                                         "SELECT @id_faca, @id_cfag, @simples, @importe, GETDATE(), " + FoliosBD.FechaHotelera + ", 1, @id_oper, " + FoliosBD.SqlTerminal + ", @motivo; " +
                                         "SELECT SCOPE_IDENTITY() AS Id");
                }
                else
                {
                    cmd = new SqlCommand("INSERT INTO HOTELINA (id_faca, id_cfag, simples, importe, fecha_cargo, fecha_hotelera, manual, id_oper, id_terminal, corrige_a, motivo) " +
                                         "SELECT l.id_faca, l.id_cfag, l.simples, -l.importe, GETDATE(), " + FoliosBD.FechaHotelera + ", 1, @id_oper, " + FoliosBD.SqlTerminal + ", l.id_lina, @motivo " +
                                         "FROM HOTELINA l WHERE l.id_lina = @id_lina AND l.id_faca = @id_faca AND l.eliminado = 0 AND l.id_hfac = 0 AND l.corrige_a = 0 " +
                                         " AND NOT EXISTS (SELECT 1 FROM HOTELINA c WHERE c.corrige_a = l.id_lina AND c.eliminado = 0); " +
                                         "SELECT CASE WHEN @@ROWCOUNT > 0 THEN SCOPE_IDENTITY() ELSE -1 END AS Id");
                }
                // Every parameter is added for both statements; each statement uses only the ones
                // it names.
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                cmd.Parameters.Add("@id_lina", SqlDbType.Int).Value = elemento.id_lina;
                cmd.Parameters.Add("@simples", SqlDbType.VarChar, 255).Value = elemento.simples ?? "";
                cmd.Parameters.Add("@importe", SqlDbType.Money).Value = elemento.importe;
                cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = elemento.motivo ?? "";
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                int ret = FoliosBD.Id(cmd, MainLink, trans);
                // On -1 the log is skipped and -1 is returned as is.
                if (ret == -1)
                    return -1;

                // The log shows the amount for a cargo and the reason for a correction.
                External.PutSevenManLogSheet(FacturacionBD.OPCION, (elemento.cargo ? "Cargo" : "Corrección de Cargo " + elemento.id_lina) + " en Factura de Empresa [" + elemento.id_faca + ": " + (elemento.cargo ? elemento.importe.ToString() : elemento.motivo) + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Totales para cerrar la factura en la moneda de la factura: Cargos (abiertos), el
        /// Descuento id_dcto (porcentaje), Prepagado (el prepago de la factura aún no aplicado) y
        /// APagar; APagarTcob es APagar en la moneda del tipo de cobro id_tcob. Con Modo 1 Entregado
        /// es entregado_usr (en la moneda del tipo de cobro) y Devolucion lo que sobra; con otro Modo
        /// se entrega justo APagarTcob.
        /// </summary>
        public static DataTable GetFATotales(int Modo, int id_faca, int id_dcto, int id_tcob, float entregado_usr, Identidad iden)
        {
            // Only reads. FACerrar runs the same SqlTotales with Modo 1 inside its transaction, so
            // the amounts shown here match the stored ones when the inputs match.
            SqlCommand cmd = new SqlCommand(FacturacionBD.SqlTotales);
            cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
            cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = id_faca;
            cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = id_dcto;
            cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = id_tcob;
            cmd.Parameters.Add("@entregado", SqlDbType.Float).Value = entregado_usr;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Cierra la factura si FAValidar lo permite (si no, devuelve su código): un folio cerrado
        /// (HOTEHFAC, factura con número de factura) por el total a pagar, su cobro (HOTEHFCO) con el
        /// tipo de cobro, la cuenta y la tarjeta dados, los cargos abiertos y el prepago pasan a ese
        /// folio. Devuelve el nro_folio.
        /// </summary>
        public static int FACerrar(FACerrar elemento, Identidad iden)
        {
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                // Validation is repeated inside the write transaction rather than relying on an
                // earlier FAValidar. Any result other than 1 (-1, -2 or 0) returns before anything
                // is written.
                SqlCommand cmd = new SqlCommand(FacturacionBD.SqlValidar);
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                int valida = FoliosBD.Id(cmd, MainLink, trans);
                if (valida != 1)
                    return valida;

                cmd = new SqlCommand(FacturacionBD.SqlTotales);
                // Modo 1 makes Entregado the caller's rounded amount, which is the value stored in
                // the cobro.
                cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = 1;
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                cmd.Parameters.Add("@entregado", SqlDbType.Float).Value = elemento.Entregado;
                DataRow tot = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                // The invoice number comes from consec_fact. The folio number is computed in the
                // INSERT as the highest nro_folio plus one, so the first folio gets 1.
                int nro_factura = FoliosBD.Consecutivo("consec_fact", MainLink, trans);

                // factura 1 and nro_factura mark the folio as an invoice. id_fact, id_face and
                // folio_ext are 0, as no stay or external folio lies behind it. The name is the
                // company name when not empty, else the person's name, cut to 60 characters;
                // motivo carries the reference, cut to 255. total is APagar in the invoice
                // currency at the invoice's tasa. The final SELECT reads the row back by
                // SCOPE_IDENTITY to get both id_hfac and nro_folio.
                cmd = new SqlCommand("INSERT INTO HOTEHFAC (nro_folio, factura, nro_factura, id_fact, id_face, folio_ext, nombre, id_cardex, id_mone, tasa, total, fecha, fecha_hotelera, id_oper, motivo) " +
                                     "SELECT COALESCE((SELECT MAX(n.nro_folio) FROM HOTEHFAC n), 0) + 1, 1, @nro_factura, 0, 0, 0, LEFT(COALESCE(NULLIF(k.nombre_empresa, ''), k.nombre, ''), 60), " +
                                     " a.id_cardex, @id_mone, a.tasa, @total, GETDATE(), " + FoliosBD.FechaHotelera + ", @id_oper, LEFT(CONCAT('Factura de Empresa ', a.referencia), 255) " +
                                     "FROM HOTEFACA a LEFT JOIN HOTECARDEX k ON k.id_cardex = a.id_cardex WHERE a.id_faca = @id_faca; " +
                                     "SELECT id_hfac AS Id, nro_folio FROM HOTEHFAC WHERE id_hfac = SCOPE_IDENTITY()");
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                cmd.Parameters.Add("@nro_factura", SqlDbType.Int).Value = nro_factura;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = int.Parse(tot["id_mone"].ToString());
                cmd.Parameters.Add("@total", SqlDbType.Money).Value = decimal.Parse(tot["APagar"].ToString());
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                DataRow folio = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                int id_hfac = int.Parse(folio["Id"].ToString());
                int nro_folio = int.Parse(folio["nro_folio"].ToString());

                // One batch does four things in order. It inserts the cobro. It moves every open
                // live cargo of the invoice to the new folio. It applies the prepayment, if the
                // invoice has one not yet applied. Finally it sets id_hfac on the invoice, after
                // which Cerrada and SqlValidar treat it as closed. The discount chosen at closing
                // is stored on the invoice, replacing the one it had.
                cmd = new SqlCommand("INSERT INTO HOTEHFCO (id_hfac, id_cuenta, id_tcob, tarj_cred, mes, ano, entregado, comision, aplicado, vuelto, tasa_monpag) " +
                                     "VALUES (@id_hfac, @id_cuenta, @id_tcob, @tarj_cred, @mes, @ano, @entregado, 0, @aplicado, @vuelto, @tasa_monpag); " +
                                     "UPDATE HOTELINA SET id_hfac = @id_hfac WHERE id_faca = @id_faca AND id_hfac = 0 AND eliminado = 0; " +
                                     "UPDATE HOTEDEGA SET id_hfac = @id_hfac WHERE id_dega = (SELECT a.id_dega FROM HOTEFACA a WHERE a.id_faca = @id_faca) AND id_dega <> 0 AND id_hfac = 0; " +
                                     "UPDATE HOTEFACA SET id_hfac = @id_hfac, nro_folio = @nro_folio, id_dcto = @id_dcto, fecha_cobro = GETDATE() WHERE id_faca = @id_faca");
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
                cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = nro_folio;
                cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.TarjCred ?? "";
                // A Vencim with a year of 1900 or earlier counts as no expiry, and month and year
                // are stored as 0.
                cmd.Parameters.Add("@mes", SqlDbType.SmallInt).Value = elemento.Vencim.Year > 1900 ? elemento.Vencim.Month : 0;
                cmd.Parameters.Add("@ano", SqlDbType.SmallInt).Value = elemento.Vencim.Year > 1900 ? elemento.Vencim.Year : 0;
                // entregado and aplicado come from SqlTotales, in the payment type's currency.
                // vuelto is elemento.Devol2 as sent by the caller, not the computed Devolucion.
                cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = decimal.Parse(tot["Entregado"].ToString());
                cmd.Parameters.Add("@aplicado", SqlDbType.Money).Value = decimal.Parse(tot["APagarTcob"].ToString());
                cmd.Parameters.Add("@vuelto", SqlDbType.Money).Value = elemento.Devol2;
                // tasa_monpag stores the rate used to convert APagar into the payment currency.
                cmd.Parameters.Add("@tasa_monpag", SqlDbType.Float).Value = double.Parse(tot["tasa_tcob"].ToString());
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                // The log records the folio number, the invoice number and the amount to pay.
                External.PutSevenManLogSheet(FacturacionBD.OPCION, "Cerrar Factura de Empresa [" + elemento.id_faca + ": folio " + nro_folio + " - Factura " + nro_factura + ": " + tot["APagar"] + "]", MainLink, trans, iden);
                return nro_folio;
            });
        }
        #endregion

        #region Profesionales Autorizados desde Rooming
        /// <summary>
        /// Los rooming lists vivos, con cuántos huéspedes tienen y cuántos están autorizados.
        /// </summary>
        public static DataTable GetFAProfAutRooming(Identidad iden)
        {
            // huespedes counts live guests on live rooming lines. autorizados counts every
            // HOTEFAPR row of the rooming list, since PutFAProfAut replaces that set by deleting
            // rows rather than flagging them.
            return FoliosBD.Consulta(new SqlCommand(
                "SELECT r.id_room, r.nro_rooming, r.referencia, r.fecha_rooming, r.id_cont, COALESCE(c.contrato, '') AS contrato, COALESCE(c.desc_cont, '') AS desc_cont, " +
                " (SELECT COUNT(*) FROM HOTEROON n JOIN HOTEROOL l ON l.id_rool = n.id_rool WHERE l.id_room = r.id_room AND l.eliminado = 0 AND n.eliminado = 0) AS huespedes, " +
                " (SELECT COUNT(*) FROM HOTEFAPR f WHERE f.id_room = r.id_room) AS autorizados " +
                "FROM HOTEROOM r LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont WHERE r.eliminado = 0 ORDER BY r.nro_rooming DESC, r.id_room DESC"), iden);
        }

        /// <summary>
        /// Los huéspedes vivos del rooming id_room; autorizado 1 si está entre los autorizados.
        /// </summary>
        public static DataTable GetFAProfAutRoomingDet(int id_room, Identidad iden)
        {
            // The LEFT JOIN on both id_room and id_roon turns a matching HOTEFAPR row into
            // autorizado 1.
            SqlCommand cmd = new SqlCommand("SELECT n.id_roon, n.nombre, l.id_rool, l.fecha_ent, l.fecha_sal, COALESCE(h.habitacion, '') AS habitacion, " +
                                            " CASE WHEN f.id_fapr IS NULL THEN 0 ELSE 1 END AS autorizado " +
                                            "FROM HOTEROON n JOIN HOTEROOL l ON l.id_rool = n.id_rool LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                                            " LEFT JOIN HOTEFAPR f ON f.id_room = l.id_room AND f.id_roon = n.id_roon " +
                                            "WHERE l.id_room = @id_room AND l.eliminado = 0 AND n.eliminado = 0 ORDER BY n.nombre, n.id_roon");
            cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = id_room;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Deja autorizados del rooming id_room a los huéspedes de la lista elementos (id_roon
        /// separados por comas) que son suyos, y a ningún otro. Devuelve cuántos quedan.
        /// </summary>
        public static int PutFAProfAut(int id_room, string elementos, Identidad iden)
        {
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                SqlCommand cmd = new SqlCommand("");
                // Lista uses the prefix @n. An empty list still runs the DELETE, leaving nobody
                // authorized and returning 0.
                string lista = FoliosBD.Lista(elementos, "@n", cmd);
                // Delete-then-insert replaces the whole set inside one transaction. The join to
                // HOTEROOL with l.id_room = @id_room drops ids from other roomings, and DISTINCT
                // prevents duplicates when an id repeats. Example: the list 5,7,9, where 9 belongs
                // to another rooming, leaves 5 and 7 and returns 2.
                cmd.CommandText = "DELETE FROM HOTEFAPR WHERE id_room = @id_room; " +
                                  (lista == "" ? "" :
                                  "INSERT INTO HOTEFAPR (id_room, id_roon) SELECT DISTINCT l.id_room, n.id_roon FROM HOTEROON n JOIN HOTEROOL l ON l.id_rool = n.id_rool " +
                                  "WHERE l.id_room = @id_room AND n.id_roon IN (" + lista + "); ") +
                                  "SELECT COUNT(*) AS Id FROM HOTEFAPR WHERE id_room = @id_room";
                cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = id_room;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                External.PutSevenManLogSheet(FacturacionBD.OPCION, "Profesionales Autorizados [rooming " + id_room + ": " + ret + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region EmisorNotas
        /// <summary>
        /// El folio cerrado nro_folio con lo que ya tiene en notas de crédito y de débito, su saldo y
        /// lo pendiente de la nota que se prepara (credito dice de qué clase). Con reload se descartan
        /// antes las líneas y cobros pendientes de esa clase.
        /// </summary>
        public static DataTable GetNotaFolio(int nro_folio, bool reload, bool credito, Identidad iden)
        {
            // The two DELETEs run on every call but remove rows only when @reload is 1; they
            // discard the folio's unissued lines and cobros (id_nota 0) of the chosen class. saldo
            // is total minus issued credit notes plus issued debit notes: total 500, credit 100
            // and debit 20 give 420. pendiente sums only the unissued lines of the chosen class,
            // and credito echoes the class asked for.
            SqlCommand cmd = new SqlCommand(
                "DELETE FROM HOTELNOT WHERE @reload = 1 AND id_nota = 0 AND credito = @credito AND id_hfac IN (SELECT h.id_hfac FROM HOTEHFAC h WHERE h.nro_folio = @nro_folio); " +
                "DELETE FROM HOTENOCO WHERE @reload = 1 AND id_nota = 0 AND credito = @credito AND id_hfac IN (SELECT h.id_hfac FROM HOTEHFAC h WHERE h.nro_folio = @nro_folio); " +
                "SELECT v.*, v.total - v.notas_credito + v.notas_debito AS saldo FROM (" +
                " SELECT h.id_hfac, h.nro_folio, h.factura, h.nro_factura, h.nro_recibo, h.nombre, h.habitacion, h.id_cardex, h.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, " +
                "  COALESCE(m.desc_mone, '') AS desc_mone, h.tasa, h.total, h.fecha, h.fecha_hotelera, @credito AS credito, " +
                "  COALESCE((SELECT SUM(n.total) FROM HOTENOTA n WHERE n.id_hfac = h.id_hfac AND n.credito = 1 AND n.eliminado = 0), 0) AS notas_credito, " +
                "  COALESCE((SELECT SUM(n.total) FROM HOTENOTA n WHERE n.id_hfac = h.id_hfac AND n.credito = 0 AND n.eliminado = 0), 0) AS notas_debito, " +
                "  COALESCE((SELECT SUM(d.importe_nota) FROM HOTELNOT d WHERE d.id_hfac = h.id_hfac AND d.credito = @credito AND d.id_nota = 0 AND d.eliminado = 0), 0) AS pendiente " +
                " FROM HOTEHFAC h LEFT JOIN SICLAMON m ON m.id_mone = h.id_mone WHERE h.nro_folio = @nro_folio AND h.eliminado = 0) v");
            cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = nro_folio;
            cmd.Parameters.Add("@reload", SqlDbType.Bit).Value = reload;
            cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = credito;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Servicios para las líneas de la nota (id_pre0, precio: Hiddens.NotaServicios). De crédito:
        /// los facturados en el folio, con precio lo que queda por acreditar; de débito: los precios
        /// vivos de los servicios en la moneda del folio.
        /// </summary>
        public static DataTable GetNotaServicios(int id_hfac, bool credito, Identidad iden)
        {
            // For credit, the price offered is what remains to credit per service, and services
            // with nothing left are dropped: facturado 300 and acreditado 100 give 200. For debit,
            // every live price in the folio's currency is offered and facturado repeats the price,
            // so both branches return the same columns.
            SqlCommand cmd = new SqlCommand(credito
                ? "SELECT v.id_pre0, v.cod_con0, v.desc_con0, v.facturado, v.facturado - v.acreditado AS precio FROM (" + FacturacionBD.SqlServiciosFolio + ") v " +
                  "WHERE v.facturado - v.acreditado > 0 ORDER BY v.desc_con0"
                : "SELECT p.id_pre0, c.cod_con0, c.desc_con0, p.precio AS facturado, p.precio FROM HOTEPRE0 p JOIN HOTECON0 c ON c.id_con0 = p.id_con0 " +
                  "WHERE p.id_mone = (SELECT h.id_mone FROM HOTEHFAC h WHERE h.id_hfac = @id_hfac) AND p.eliminado = 0 AND c.eliminado = 0 ORDER BY c.desc_con0");
            cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Emite la nota (de crédito o de débito según elemento.credito) con las líneas pendientes de
        /// esa clase del folio: número del consecutivo de notas, total la suma de las líneas. Si no
        /// hay cobros pendientes y viene un tipo de cobro, el cobro es el de elemento. Devuelve el
        /// número de la nota; -1 si no hay líneas pendientes.
        /// </summary>
        public static int PutNotasEmitir(NotaEmitir elemento, Identidad iden)
        {
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                // Pending means unissued (id_nota 0) and live, for this folio and class. With no
                // pending lines, -1 returns before the consecutive is read, so no note number is
                // used up.
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) AS n, COALESCE(SUM(importe_nota), 0) AS total FROM HOTELNOT WHERE id_hfac = @id_hfac AND credito = @credito AND id_nota = 0 AND eliminado = 0");
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = elemento.id_hfac;
                cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = elemento.credito;
                DataRow pend = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                if (int.Parse(pend["n"].ToString()) == 0)
                    return -1;
                // The note total is the sum of the pending lines, not a value from the caller.
                decimal total = decimal.Parse(pend["total"].ToString());
                int nro = FoliosBD.Consecutivo("consec_nota", MainLink, trans);

                // The cobro from elemento is inserted only when id_tcob is not 0 and no pending
                // cobro of this class exists; its aplicado is the whole note total. DECLARE
                // captures the note id before the HOTENOCO insert can change SCOPE_IDENTITY. The
                // two UPDATEs then attach every pending line and cobro to the note. The cobro just
                // inserted already carries @nota, so it is not touched again.
                cmd = new SqlCommand("INSERT INTO HOTENOTA (nro_nota, id_hfac, credito, automatica, motivo, total, tasa, fecha, fecha_hotelera, id_oper) " +
                                     "SELECT @nro, @id_hfac, @credito, 0, @motivo, @total, @tasa, GETDATE(), " + FoliosBD.FechaHotelera + ", @id_oper; " +
                                     "DECLARE @nota INT = SCOPE_IDENTITY(); " +
                                     "INSERT INTO HOTENOCO (id_hfac, id_nota, credito, id_tcob, id_cuenta, tarj_cred, fec_venc, entregado, tasa_monpag, aplicado) " +
                                     "SELECT @id_hfac, @nota, @credito, @id_tcob, @id_cuenta, @tarj_cred, @fec_venc, @entregado, @tasa, @total " +
                                     "WHERE @id_tcob <> 0 AND NOT EXISTS (SELECT 1 FROM HOTENOCO c WHERE c.id_hfac = @id_hfac AND c.credito = @credito AND c.id_nota = 0 AND c.eliminado = 0); " +
                                     "UPDATE HOTELNOT SET id_nota = @nota WHERE id_hfac = @id_hfac AND credito = @credito AND id_nota = 0 AND eliminado = 0; " +
                                     "UPDATE HOTENOCO SET id_nota = @nota WHERE id_hfac = @id_hfac AND credito = @credito AND id_nota = 0 AND eliminado = 0; " +
                                     "SELECT @nota AS Id");
                cmd.Parameters.Add("@nro", SqlDbType.Int).Value = nro;
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = elemento.id_hfac;
                cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = elemento.credito;
                cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = elemento.motivo ?? "";
                cmd.Parameters.Add("@total", SqlDbType.Money).Value = total;
                cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = elemento.tasa;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                // Fecha sends an unset expiry date as NULL.
                cmd.Parameters.Add("@fec_venc", SqlDbType.DateTime).Value = FacturacionBD.Fecha(elemento.fec_venc);
                cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = elemento.entregado;
                // The returned id is not used; the method returns the note number instead.
                FoliosBD.Id(cmd, MainLink, trans);

                External.PutSevenManLogSheet(FacturacionBD.OPCION, "Emitir Nota de " + (elemento.credito ? "Crédito" : "Débito") + " [" + nro + ": folio " + elemento.id_hfac + ", " + total + "]", MainLink, trans, iden);
                return nro;
            });
        }

        /// <summary>
        /// Returns the folio's pending lines of one class. The concept code comes through the price
        /// row, so a line with an unknown id_pre0 shows ''.
        /// </summary>
        public static DataTable GetNotaDetalles(int id_hfac, bool credito, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT d.id_lnot, d.id_hfac, d.id_pre0, COALESCE(c.cod_con0, '') AS cod_con0, COALESCE(c.desc_con0, '') AS desc_con0, " +
                                            " d.importe_nota, d.tasa, d.tasa_mb_co, d.credito, d.eliminado " +
                                            "FROM HOTELNOT d LEFT JOIN HOTEPRE0 p ON p.id_pre0 = d.id_pre0 LEFT JOIN HOTECON0 c ON c.id_con0 = p.id_con0 " +
                                            "WHERE d.id_hfac = @id_hfac AND d.credito = @credito AND d.id_nota = 0 AND d.eliminado = 0 ORDER BY d.id_lnot");
            cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
            cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = credito;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Crea, modifica o quita una línea pendiente de la nota. En una nota de crédito la línea no
        /// puede pasar de lo que queda por acreditar del servicio (lo facturado menos lo ya
        /// acreditado y menos las otras líneas pendientes): -1 si pasa.
        /// </summary>
        public static int PutNotaDetalles(NotaDetalle elemento, bool credito, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTELNOT", "id_lnot", elemento.id_lnot, elemento.eliminado, "Línea de Nota de " + (credito ? "Crédito" : "Débito"),
                new string[] { "id_hfac", "credito", "id_pre0", "importe_nota", "tasa", "tasa_mb_co" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = elemento.id_hfac;
                    cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = credito;
                    cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
                    cmd.Parameters.Add("@importe_nota", SqlDbType.Money).Value = elemento.importe_nota;
                    cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = elemento.tasa;
                    cmd.Parameters.Add("@tasa_mb_co", SqlDbType.Float).Value = elemento.tasa_mb_co;
                }, "",
                (MainLink, trans) =>
                {
                    // The remaining-credit check applies only to live credit lines; debit lines
                    // and deletions skip it. It runs inside the write transaction, before Guardar
                    // writes anything.
                    if (!credito || elemento.eliminado)
                        return true;
                    // Available credit is facturado - acreditado for the service, minus the other
                    // pending credit lines of that service. id_lnot <> @id_lnot leaves out the
                    // line being edited, so its old amount does not count against its new one. A
                    // service not billed on the folio has 0 available.
                    SqlCommand cmd = new SqlCommand("SELECT COALESCE((SELECT v.facturado - v.acreditado FROM (" + FacturacionBD.SqlServiciosFolio + ") v WHERE v.id_pre0 = @id_pre0), 0) " +
                                                    " - COALESCE((SELECT SUM(d.importe_nota) FROM HOTELNOT d WHERE d.id_hfac = @id_hfac AND d.id_pre0 = @id_pre0 AND d.credito = 1 " +
                                                    "   AND d.id_nota = 0 AND d.eliminado = 0 AND d.id_lnot <> @id_lnot), 0) AS Id");
                    cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = elemento.id_hfac;
                    cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
                    cmd.Parameters.Add("@id_lnot", SqlDbType.Int).Value = elemento.id_lnot;
                    // The 0.005 margin absorbs rounding from the double conversion. Example: 300
                    // billed, 100 already credited and 150 pending elsewhere leave 50; 50.004
                    // passes, while 50.01 returns -1.
                    return (double)elemento.importe_nota <= double.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString()) + 0.005;
                });
        }

        /// <summary>
        /// credito is a column here rather than a filter, so pending cobros of both classes come
        /// back together.
        /// </summary>
        public static DataTable GetNotaCobros(int id_hfac, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT n.id_noco, n.id_hfac, n.id_tcob, COALESCE(t.cod_tcob, '') AS cod_tcob, COALESCE(t.desc_tcob, '') AS desc_tcob, n.id_cuenta, " +
                                            " n.tarj_cred, n.fec_venc, n.entregado, n.tasa_monpag, n.comision, n.aplicado, n.credito, n.eliminado " +
                                            "FROM HOTENOCO n LEFT JOIN HOTETCOB t ON t.id_tcob = n.id_tcob WHERE n.id_hfac = @id_hfac AND n.id_nota = 0 AND n.eliminado = 0 ORDER BY n.id_noco");
            cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Follows the same Guardar pattern as the note lines. The class comes from the credito
        /// argument, not from elemento, and an update rewrites every cobro field.
        /// </summary>
        public static int PutNotaCobros(NotaCobro elemento, bool credito, Identidad iden)
        {
            return FacturacionBD.Guardar(iden, "HOTENOCO", "id_noco", elemento.id_noco, elemento.eliminado, "Cobro de Nota de " + (credito ? "Crédito" : "Débito"),
                new string[] { "id_hfac", "credito", "id_tcob", "id_cuenta", "tarj_cred", "fec_venc", "entregado", "tasa_monpag", "comision", "aplicado" },
                cmd =>
                {
                    cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = elemento.id_hfac;
                    cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = credito;
                    cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                    cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                    cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                    cmd.Parameters.Add("@fec_venc", SqlDbType.DateTime).Value = FacturacionBD.Fecha(elemento.fec_venc);
                    cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = elemento.entregado;
                    cmd.Parameters.Add("@tasa_monpag", SqlDbType.Float).Value = elemento.tasa_monpag;
                    cmd.Parameters.Add("@comision", SqlDbType.Money).Value = elemento.comision;
                    cmd.Parameters.Add("@aplicado", SqlDbType.Money).Value = elemento.aplicado;
                }, "");
        }

        /// <summary>
        /// Anulación automática del folio cerrado id_hfac: descarta lo pendiente y emite una nota de
        /// crédito por lo que queda por acreditar de cada servicio (una sola línea por el saldo del
        /// folio si no tiene líneas de servicios, como el de una factura de empresa), con los cobros
        /// del folio en la proporción de la nota. Devuelve el número de la nota; -1 si el folio ya
        /// está anulado o no queda nada que acreditar.
        /// </summary>
        public static int NOAnulacionAutomatica(int id_hfac, float tasa, Identidad iden)
        {
            return FacturacionBD.Escribir(iden, (MainLink, trans) =>
            {
                // One batch returns two result sets: first the services with something left to
                // credit, then the folio's total, its saldo and its count of live automatic notes.
                SqlCommand cmd = new SqlCommand("SELECT v.id_pre0, v.facturado - v.acreditado AS importe FROM (" + FacturacionBD.SqlServiciosFolio + ") v WHERE v.facturado - v.acreditado > 0; " +
                                                "SELECT h.total, h.total - COALESCE((SELECT SUM(n.total) FROM HOTENOTA n WHERE n.id_hfac = h.id_hfac AND n.credito = 1 AND n.eliminado = 0), 0) " +
                                                " + COALESCE((SELECT SUM(n.total) FROM HOTENOTA n WHERE n.id_hfac = h.id_hfac AND n.credito = 0 AND n.eliminado = 0), 0) AS saldo, " +
                                                " (SELECT COUNT(*) FROM HOTENOTA n WHERE n.id_hfac = h.id_hfac AND n.automatica = 1 AND n.eliminado = 0) AS anulada " +
                                                "FROM HOTEHFAC h WHERE h.id_hfac = @id_hfac AND h.eliminado = 0");
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
                // An adapter fills the DataSet because the batch returns two tables: ds.Tables[0]
                // for the services and ds.Tables[1] for the folio.
                DataSet ds = new DataSet();
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
                // No folio row means the folio is missing or deleted. A live automatic note means
                // it was already annulled. Either case returns -1 before any consecutive is read
                // or any row is deleted.
                if (ds.Tables[1].Rows.Count == 0 || int.Parse(ds.Tables[1].Rows[0]["anulada"].ToString()) > 0)
                    return -1;
                DataTable lineas = ds.Tables[0];
                // A folio without service lines, such as one FACerrar produces for a company
                // invoice, gets a single line with id_pre0 0 and the whole saldo. The values go in
                // by position: id_pre0, then importe.
                if (lineas.Rows.Count == 0)
                    lineas.Rows.Add(0, decimal.Parse(ds.Tables[1].Rows[0]["saldo"].ToString()));
                decimal total = 0;
                foreach (DataRow dr in lineas.Rows)
                    total += decimal.Parse(dr["importe"].ToString());
                // A total of zero or less, as on a folio already fully credited, returns -1.
                if (total <= 0)
                    return -1;
                decimal total_folio = decimal.Parse(ds.Tables[1].Rows[0]["total"].ToString());
                int nro = FoliosBD.Consecutivo("consec_nota", MainLink, trans);

                // Pending lines and cobros of both classes are discarded first, since the
                // automatic note replaces whatever was being prepared. Each live cobro of the
                // folio is copied scaled by @proporcion, rounded to 2 decimals, with comision 0.
                cmd = new SqlCommand("DELETE FROM HOTELNOT WHERE id_hfac = @id_hfac AND id_nota = 0; DELETE FROM HOTENOCO WHERE id_hfac = @id_hfac AND id_nota = 0; " +
                                     "INSERT INTO HOTENOTA (nro_nota, id_hfac, credito, automatica, motivo, total, tasa, fecha, fecha_hotelera, id_oper) " +
                                     "SELECT @nro, @id_hfac, 1, 1, 'Anulación automática', @total, @tasa, GETDATE(), " + FoliosBD.FechaHotelera + ", @id_oper; " +
                                     "DECLARE @nota INT = SCOPE_IDENTITY(); " +
                                     "INSERT INTO HOTENOCO (id_hfac, id_nota, credito, id_tcob, id_cuenta, tarj_cred, entregado, tasa_monpag, comision, aplicado) " +
                                     "SELECT @id_hfac, @nota, 1, c.id_tcob, c.id_cuenta, c.tarj_cred, ROUND(c.entregado * @proporcion, 2), c.tasa_monpag, 0, ROUND(c.aplicado * @proporcion, 2) " +
                                     "FROM HOTEHFCO c WHERE c.id_hfac = @id_hfac AND c.eliminado = 0 ORDER BY c.id_hfco; " +
                                     "SELECT @nota AS Id");
                cmd.Parameters.Add("@nro", SqlDbType.Int).Value = nro;
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
                cmd.Parameters.Add("@total", SqlDbType.Money).Value = total;
                cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                // proporcion is the share of the folio being credited: 300 of a 1200 folio gives
                // 0.25, so a cobro of 1000 becomes 250. A folio total of zero gives 0 instead of
                // dividing by zero.
                cmd.Parameters.Add("@proporcion", SqlDbType.Float).Value = total_folio == 0 ? 0 : (double)(total / total_folio);
                int id_nota = FoliosBD.Id(cmd, MainLink, trans);

                // Writes one credit line per service with its remaining amount, attached directly
                // to the note so it counts as issued. tasa is stored both as tasa and as
                // tasa_mb_co.
                foreach (DataRow dr in lineas.Rows)
                {
                    cmd = new SqlCommand("INSERT INTO HOTELNOT (id_hfac, id_nota, credito, id_pre0, importe_nota, tasa, tasa_mb_co) VALUES (@id_hfac, @id_nota, 1, @id_pre0, @importe, @tasa, @tasa)");
                    cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
                    cmd.Parameters.Add("@id_nota", SqlDbType.Int).Value = id_nota;
                    cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = int.Parse(dr["id_pre0"].ToString());
                    cmd.Parameters.Add("@importe", SqlDbType.Money).Value = decimal.Parse(dr["importe"].ToString());
                    cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa;
                    cmd.Connection = MainLink;
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                }

                // The log records the note number, the folio id and the credited total.
                External.PutSevenManLogSheet(FacturacionBD.OPCION, "Anulación Automática [" + nro + ": folio " + id_hfac + ", " + total + "]", MainLink, trans, iden);
                return nro;
            });
        }
        #endregion

        /// <summary>
        /// Holds the write wrapper, the generic row writer and the SQL fragments that several of
        /// the queries above share.
        /// </summary>
        private static class FacturacionBD
        {
            internal const int OPCION = 1010;

            /// <summary>
            /// Escritura con la forma de siempre: permiso de la opción (sin él, -2147483647 y nada
            /// escrito), una conexión, una transacción que incluye la hoja de registro.
            /// </summary>
            internal static int Escribir(Identidad iden, Func<SqlConnection, SqlTransaction, int> trabajo)
            {
                // Memoria.Error is set only for the refusal value. Every other result, including
                // -1 from the lambdas, is returned without a message.
                int ret = FoliosBD.Escribir(OPCION, iden, trabajo);
                if (ret == -2147483647)
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                return ret;
            }

            /// <summary>
            /// Alta (id 0), baja (eliminado) o modificación de una fila de tabla: las columnas
            /// toman los parámetros @columna que pone parametros. alAlta corre tras el alta con @Id;
            /// valido, si lo hay, decide antes si se escribe (si no, -1).
            /// </summary>
            internal static int Guardar(Identidad iden, string tabla, string clave, int id, bool eliminado, string texto, string[] columnas,
                                        Action<SqlCommand> parametros, string alAlta, Func<SqlConnection, SqlTransaction, bool> valido = null)
            {
                return Escribir(iden, (MainLink, trans) =>
                {
                    // valido runs first on the same connection and transaction, so a rejection
                    // writes and logs nothing.
                    if (valido != null && !valido(MainLink, trans))
                        return -1;
                    // Table and column names are concatenated into the SQL, and the callers in
                    // this file pass them as constant arrays; values go in as parameters. Example
                    // for HOTEFAGN with id_fagh and nombre: INSERT INTO HOTEFAGN (id_fagh, nombre)
                    // VALUES (@id_fagh, @nombre), or UPDATE HOTEFAGN SET id_fagh = @id_fagh,
                    // nombre = @nombre WHERE id_fagn = @Id. Deletion only sets the eliminado flag.
                    SqlCommand cmd = new SqlCommand(id == 0
                        ? "INSERT INTO " + tabla + " (" + string.Join(", ", columnas) + ") VALUES (@" + string.Join(", @", columnas) + "); SELECT SCOPE_IDENTITY() AS Id"
                        : eliminado
                        ? "UPDATE " + tabla + " SET eliminado = 1 WHERE " + clave + " = @Id; SELECT @Id AS Id"
                        : "UPDATE " + tabla + " SET " + string.Join(", ", Array.ConvertAll(columnas, c => c + " = @" + c)) + " WHERE " + clave + " = @Id; SELECT @Id AS Id");
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = id;
                    parametros(cmd);
                    int ret = FoliosBD.Id(cmd, MainLink, trans);
                    // alAlta runs only on creation, and only when it is not empty. It gets a fresh
                    // command with @Id set to the new key plus the same column parameters, so its
                    // SQL can use them.
                    if (id == 0 && alAlta != "")
                    {
                        cmd = new SqlCommand(alAlta);
                        cmd.Parameters.Add("@Id", SqlDbType.Int).Value = ret;
                        parametros(cmd);
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        cmd.ExecuteNonQuery();
                    }

                    // The log line names the action, the text and the resulting id.
                    External.PutSevenManLogSheet(OPCION, Accion(id, eliminado) + " " + texto + " [" + ret + "]", MainLink, trans, iden);
                    return ret;
                });
            }

            internal static string Accion(int id, bool eliminado)
            {
                // Creation takes precedence over eliminado: id 0 always gives Crear.
                return id == 0 ? "Crear" : eliminado ? "Eliminar" : "Modificar";
            }

            /// <summary>
            /// Una fecha sin poner (DateTime.MinValue) se guarda como NULL.
            /// </summary>
            internal static object Fecha(DateTime fecha)
            {
                // 1753 is the earliest year a SQL Server datetime accepts, so DateTime.MinValue,
                // like any earlier date, is stored as NULL instead of failing.
                return fecha.Year < 1753 ? (object)DBNull.Value : fecha;
            }

            /// <summary>
            /// La factura no está abierta: no existe, está eliminada o ya está cerrada.
            /// </summary>
            internal static bool Cerrada(int id_faca, SqlConnection MainLink, SqlTransaction trans)
            {
                // Counts the live rows that are still open. A count of 0 means not open, so a
                // missing, deleted or closed invoice all give true.
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) AS Id FROM HOTEFACA WHERE id_faca = @id AND eliminado = 0 AND id_hfac = 0");
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_faca;
                return FoliosBD.Id(cmd, MainLink, trans) == 0;
            }

            /// <summary>
            /// Servicios de agencia del contrato con (EXISTS) o sin (NOT EXISTS) precio distinto de 0
            /// en los periodos de su temporada que tocan FecIni - FecFin.
            /// </summary>
            internal static SqlCommand ComandoServiciosContrato(int id_cont, DateTime FecIni, DateTime FecFin, string existe)
            {
                // A service counts as priced when the contract has a non-zero price in some period
                // of its season that overlaps the range (period start <= FecFin and period end >=
                // FecIni). Deleted agency services are left out.
                SqlCommand cmd = new SqlCommand("SELECT cc.id_ccon, cc.id_cfag, a.cod_cfag, a.desc_cfag, a.tipo_cfag " +
                                                "FROM HOTECCON cc JOIN HOTECFAG a ON a.id_cfag = cc.id_cfag JOIN HOTECONT c ON c.id_cont = cc.id_cont " +
                                                "WHERE cc.id_cont = @id_cont AND a.eliminado = 0 AND " + existe + " (SELECT 1 FROM HOTECCON_DET d JOIN HOTEPERI p ON p.id_peri = d.id_peri " +
                                                " WHERE d.id_ccon = cc.id_ccon AND p.id_temp = c.id_temp AND d.precio <> 0 AND p.fecha_desde <= @FecFin AND p.fecha_hasta >= @FecIni) " +
                                                "ORDER BY a.cod_cfag");
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                return cmd;
            }

            /// <summary>
            /// Ends with a space, so callers append WHERE directly. The LEFT JOIN keeps stays
            /// without a room and shows an empty habitacion for them.
            /// </summary>
            internal const string SqlEstancias = "SELECT e.id_face, CONCAT(COALESCE(h.habitacion, ''), ' - ', " + FoliosBD.PrimerHuesped + ") AS nombre, " +
                                                 " COALESCE(h.habitacion, '') AS habitacion, e.fecha_ent, e.fecha_sal " +
                                                 "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi ";

            /// <summary>
            /// The currency is the contract's, or the first HOTETABL row's when there is no
            /// contract currency. total sums every live cargo, invoiced or not, and Prepagado shows
            /// the prepayment even after closing. SqlTotales instead takes only open cargos and an
            /// unapplied prepayment. cerrada is 1 once id_hfac is set.
            /// </summary>
            internal const string SqlFacturas =
                "SELECT a.id_faca, a.nro_folio, a.id_cardex, a.id_dcto, a.serv_entrada, a.id_dega, a.id_cont, a.fecha_desde, a.fecha_hasta, a.observaciones, a.referencia, " +
                " a.fecha_faca, a.nro_cheque, a.tasa, a.fecha_cobro, a.modificada, a.eliminado, a.id_hfac, CASE WHEN a.id_hfac <> 0 THEN 1 ELSE 0 END AS cerrada, " +
                " COALESCE(m.id_mone, 0) AS id_mone, COALESCE(m.cod_mone, '') AS cod_mone, COALESCE(m.desc_mone, '') AS desc_mone, " +
                " COALESCE(k.clave_cardex, '') AS clave_cardex, COALESCE(NULLIF(k.nombre_empresa, ''), k.nombre, '') AS nombre, " +
                " COALESCE(c.contrato, '') AS contrato, COALESCE(c.desc_cont, '') AS desc_cont, COALESCE(c.id_cuenta, 0) AS id_cuenta, " +
                " COALESCE((SELECT g.importe FROM HOTEDEGA g WHERE g.id_dega = a.id_dega AND a.id_dega <> 0 AND g.eliminado = 0), 0) AS Prepagado, " +
                " COALESCE((SELECT SUM(l.importe) FROM HOTELINA l WHERE l.id_faca = a.id_faca AND l.eliminado = 0), 0) AS total " +
                "FROM HOTEFACA a LEFT JOIN HOTECONT c ON c.id_cont = a.id_cont " +
                " LEFT JOIN SICLAMON m ON m.id_mone = COALESCE(c.id_mone, (SELECT TOP 1 t.id_mone FROM HOTETABL t)) " +
                " LEFT JOIN HOTECARDEX k ON k.id_cardex = a.id_cardex ";

            /// <summary>
            /// The checks run in order, so an invoice with stays in house returns -2 even if it has
            /// no cargos. Example: an open invoice with no stays in house and two open cargos gives
            /// 1; after FACerrar sets id_hfac, the same invoice gives -1.
            /// </summary>
            internal const string SqlValidar =
                "SELECT CASE WHEN NOT EXISTS (SELECT 1 FROM HOTEFACA a WHERE a.id_faca = @id_faca AND a.eliminado = 0 AND a.id_hfac = 0) THEN -1 " +
                " WHEN EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_faca = @id_faca AND" + FoliosBD.EnCasa + ") THEN -2 " +
                " WHEN NOT EXISTS (SELECT 1 FROM HOTELINA l WHERE l.id_faca = @id_faca AND l.eliminado = 0 AND l.id_hfac = 0) THEN 0 ELSE 1 END AS Id";

            // Fin (excluido) de las fechas de un concepto p: un concepto de un día cuenta uno.
            const string FinConcepto = "CASE WHEN p.fecha_hasta > p.fecha_desde THEN p.fecha_hasta ELSE DATEADD(day, 1, p.fecha_desde) END";

            /// <summary>
            /// Both parts charge per day. Each counts the days from the later start to the earlier
            /// end, where the price row's end is made exclusive by adding a day, and GREATEST
            /// floors the count at 0. Example: price 100 from day 1 to day 3, concept from day 1 to
            /// day 3, cantidad_p 2: the end is LEAST(day 4, day 3) = day 3, giving 2 days and 100 *
            /// 2 * 2 = 400. A 10 % percentage concept with cantidad_s 1 over the same days adds 100
            /// * 10 / 100 * 1 * 2 = 20. Either part is 0 when nothing matches.
            /// </summary>
            internal const string SqlPrecio =
                "ROUND(COALESCE((SELECT SUM(pp.precio * p.cantidad_p * GREATEST(0, DATEDIFF(day, GREATEST(pp.fecha_1, p.fecha_desde), LEAST(DATEADD(day, 1, pp.fecha_2), " + FinConcepto + ")))) " +
                "  FROM HOTEFACP p JOIN HOTECCON cc ON cc.id_ccon = p.id_ccon JOIN HOTEFAPP pp ON pp.id_facp = p.id_facp AND pp.eliminado = 0 " +
                "  WHERE p.id_faca = @id_faca AND p.eliminado = 0 AND cc.id_cfag = @id_cfag), 0) " +
                " + COALESCE((SELECT SUM(pp.precio * sp.porciento / 100 * s.cantidad_s * GREATEST(0, DATEDIFF(day, GREATEST(pp.fecha_1, sp.fecha_1, p.fecha_desde), " +
                "   LEAST(DATEADD(day, 1, pp.fecha_2), DATEADD(day, 1, sp.fecha_2), " + FinConcepto + ")))) " +
                "  FROM HOTEFACS s JOIN HOTECCON cc ON cc.id_ccon = s.id_ccon JOIN HOTEFACP p ON p.id_facp = s.id_facp " +
                "   JOIN HOTEFAPP pp ON pp.id_facp = p.id_facp AND pp.eliminado = 0 JOIN HOTEFASP sp ON sp.id_facs = s.id_facs AND sp.eliminado = 0 " +
                "  WHERE p.id_faca = @id_faca AND p.eliminado = 0 AND s.eliminado = 0 AND cc.id_cfag = @id_cfag), 0), 2)";

            /// <summary>
            /// Built from the inside out. The base row holds the rates, open cargos, discount
            /// percentage and unapplied prepayment; each outer level then adds Descuento, APagar,
            /// APagarTcob, and finally Entregado and Devolucion, each rounded to 2. tasa_fact is
            /// the invoice's tasa or, when that is 0, the currency's. tasa_tcob is the payment
            /// currency's rate, else the same fallbacks as tasa_fact. Example: Cargos 1000, 10 %
            /// discount and Prepagado 200 give APagar 700; tasa_fact 1 and tasa_tcob 2 give
            /// APagarTcob 350; with Modo 1 and 400 handed over, Devolucion is 50. A missing id_faca
            /// returns no row.
            /// </summary>
            internal const string SqlTotales =
                "SELECT y.*, CASE WHEN @Modo = 1 THEN ROUND(@entregado, 2) ELSE y.APagarTcob END AS Entregado, " +
                " CASE WHEN @Modo = 1 AND ROUND(@entregado, 2) > y.APagarTcob THEN ROUND(@entregado - y.APagarTcob, 2) ELSE 0 END AS Devolucion FROM (" +
                " SELECT x.*, ROUND(x.APagar * x.tasa_fact / x.tasa_tcob, 2) AS APagarTcob FROM (" +
                "  SELECT w.*, ROUND(w.Cargos - w.Descuento - w.Prepagado, 2) AS APagar FROM (" +
                "   SELECT v.*, ROUND(v.Cargos * v.porc_dcto / 100, 2) AS Descuento FROM (" +
                "    SELECT a.id_faca, COALESCE(m.id_mone, 0) AS id_mone, COALESCE(m.cod_mone, '') AS cod_mone, COALESCE(NULLIF(a.tasa, 0), m.tasa, 1) AS tasa_fact, " +
                "     COALESCE((SELECT t.id_mone FROM HOTETCOB t WHERE t.id_tcob = @id_tcob), 0) AS id_mone_tcob, " +
                "     COALESCE((SELECT NULLIF(mt.tasa, 0) FROM HOTETCOB t JOIN SICLAMON mt ON mt.id_mone = t.id_mone WHERE t.id_tcob = @id_tcob), NULLIF(a.tasa, 0), m.tasa, 1) AS tasa_tcob, " +
                "     COALESCE((SELECT SUM(l.importe) FROM HOTELINA l WHERE l.id_faca = a.id_faca AND l.eliminado = 0 AND l.id_hfac = 0), 0) AS Cargos, " +
                "     COALESCE((SELECT d.porc_dcto FROM HOTEDESC d WHERE d.id_dcto = @id_dcto), 0) AS porc_dcto, " +
                "     COALESCE((SELECT g.importe FROM HOTEDEGA g WHERE g.id_dega = a.id_dega AND a.id_dega <> 0 AND g.id_hfac = 0 AND g.eliminado = 0), 0) AS Prepagado " +
                "    FROM HOTEFACA a LEFT JOIN HOTECONT c ON c.id_cont = a.id_cont " +
                "     LEFT JOIN SICLAMON m ON m.id_mone = COALESCE(c.id_mone, (SELECT TOP 1 t.id_mone FROM HOTETABL t)) " +
                "    WHERE a.id_faca = @id_faca) v) w) x) y";

            // Por servicio (id_pre0) del folio cerrado @id_hfac: lo facturado y lo ya acreditado en
            // notas de crédito emitidas.
            internal const string SqlServiciosFolio =
                "SELECT l.id_pre0, COALESCE(c.cod_con0, '') AS cod_con0, COALESCE(c.desc_con0, '') AS desc_con0, SUM(l.importe) AS facturado, " +
                " COALESCE((SELECT SUM(d.importe_nota) FROM HOTELNOT d WHERE d.id_hfac = @id_hfac AND d.id_pre0 = l.id_pre0 AND d.credito = 1 AND d.id_nota <> 0 AND d.eliminado = 0), 0) AS acreditado " +
                "FROM HOTELINE l LEFT JOIN HOTEPRE0 p ON p.id_pre0 = l.id_pre0 LEFT JOIN HOTECON0 c ON c.id_con0 = p.id_con0 " +
                "WHERE l.id_hfac = @id_hfac AND l.eliminado = 0 AND l.id_pre0 <> 0 GROUP BY l.id_pre0, c.cod_con0, c.desc_con0";
        }
    }
}
