/*
 * Data access for hotel folios on SQL Server. It covers guest stays and external folios, with
 * charges and credits, transfers between folios, pending payments, closing into numbered closed
 * folios, advance deposits, currency exchanges, the cashier count, prepayments (assignment and
 * splitting), corrections of closed payments, house accounts and history reports. Every write
 * method runs its work through FoliosBD.Escribir, which checks the option permission and commits
 * or rolls back one connection-wide transaction; the counters drawn from HOTETABL and the log call
 * share that transaction. Open lines are HOTELINE rows with id_hfac 0 and pending payments are
 * HOTEFCOB rows. FoliosBD.CerrarFolio, used by PutOFCierreFactura and CuentaCasaLiquidacion,
 * stamps those lines with a new HOTEHFAC row, copies the payments to HOTEHFCO and deletes the
 * pending ones. Amounts change currency by the ratio of SICLAMON rates, and FoliosBD.Tasa reads a
 * missing or zero rate as 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    // Folios de estancias (HOTEFACE) y folios externos (HOTETARJ): cargos y abonos (HOTELINE),
    // cobros (HOTEFCOB), folios cerrados (HOTEHFAC, HOTEHFCO), correcciones (HOTECORR), depósitos
    // adelantados (HOTEDAPT), canjes de divisas (HOTECDIV), liquidación del cajero (HOTELICA) y
    // prepagos (HOTEDEGA, HOTEFDEG). Tablas en database/hotel_2_5_folios.sql.
    // Opciones: 105001 facturación de folios, 105002 depósitos adelantados, 105003 canje de divisas,
    // 105004 liquidación del cajero, 105005 correcciones por folio, 105006 cuenta a clientes,
    // 105007 caja general, 105008 folios externos, 105009 prepagos.
    public partial class Access
    {
        #region FacturaServisios
        /// <summary>
        /// Records a currency exchange under option 105003 and returns the new HOTECDIV id. Both
        /// rates come from FoliosBD.Tasa inside the transaction, so a missing or zero rate counts
        /// as 1, and the rates used are stored on the row. The delivered amount is the origin
        /// amount less the commission percentage, carried through the rates: 100 at 2% with
        /// tasa_ori 1.5 and tasa_des 1.2 gives 100 × 0.98 × 1.5 / 1.2 = 122.50.
        /// </summary>
        public static int PutOFCanjeDivisa(OFCanjeDivisa elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105003, iden, (MainLink, trans) =>
            {
                // The double returned by Tasa is turned into decimal so that the whole computation
                // of importe_des stays in decimal arithmetic.
                decimal tasa_ori = (decimal)FoliosBD.Tasa(elemento.id_mone_ori, MainLink, trans);
                decimal tasa_des = (decimal)FoliosBD.Tasa(elemento.id_mone_des, MainLink, trans);
                // En decimal, y el medio hacia arriba, como el ROUND de GetOFCanjeDivisas.
                decimal importe_des = Math.Round((decimal)elemento.importe * (1 - (decimal)elemento.comision / 100) * tasa_ori / tasa_des, 2, MidpointRounding.AwayFromZero);
                // The exchange number comes from the consec_cdivisa counter in the same
                // transaction; if a later step throws, Escribir rolls back and the counter
                // increment is undone with it.
                int numero = FoliosBD.Consecutivo("consec_cdivisa", MainLink, trans);

                // INSERT ... SELECT lets the room id be looked up from the stay in the same
                // statement; when id_face matches no stay, COALESCE stores 0. GETDATE() stamps the
                // server time, which RepOFLiquidacionCajero later compares with the hotel day. The
                // trailing SELECT returns the identity under the column name Id, which FoliosBD.Id
                // reads.
                SqlCommand cmd = new SqlCommand("INSERT INTO HOTECDIV (numero, id_face, id_habi, habitacion, huesped, pasaporte, id_mone_ori, id_mone_des, " +
                                                " importe, tasa_ori, tasa_des, comision, importe_des, fecha, id_oper) " +
                                                "SELECT @numero, @id_face, COALESCE((SELECT e.id_habi FROM HOTEFACE e WHERE e.id_face = @id_face), 0), @habitacion, @huesped, @pasaporte, " +
                                                " @id_mone_ori, @id_mone_des, @importe, @tasa_ori, @tasa_des, @comision, @importe_des, GETDATE(), @id_oper; " +
                                                "SELECT SCOPE_IDENTITY() AS Id");
                cmd.Parameters.Add("@numero", SqlDbType.Int).Value = numero;
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                // Null strings are sent as "" because SqlClient treats a parameter whose Value is
                // null as not supplied, and the statement would fail.
                cmd.Parameters.Add("@habitacion", SqlDbType.VarChar, 10).Value = elemento.habitacion ?? "";
                cmd.Parameters.Add("@huesped", SqlDbType.VarChar, 60).Value = elemento.huesped ?? "";
                cmd.Parameters.Add("@pasaporte", SqlDbType.VarChar, 30).Value = elemento.pasaporte ?? "";
                cmd.Parameters.Add("@id_mone_ori", SqlDbType.Int).Value = elemento.id_mone_ori;
                cmd.Parameters.Add("@id_mone_des", SqlDbType.Int).Value = elemento.id_mone_des;
                cmd.Parameters.Add("@importe", SqlDbType.Money).Value = elemento.importe;
                cmd.Parameters.Add("@tasa_ori", SqlDbType.Decimal).Value = tasa_ori;
                cmd.Parameters.Add("@tasa_des", SqlDbType.Decimal).Value = tasa_des;
                cmd.Parameters.Add("@comision", SqlDbType.Money).Value = elemento.comision;
                cmd.Parameters.Add("@importe_des", SqlDbType.Money).Value = importe_des;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                // The log call receives the same connection and transaction. Its text records the
                // exchange number and both amounts, for example "Canje de Divisas [17: 100 ->
                // 122.50]".
                External.PutSevenManLogSheet(105003, "Canje de Divisas [" + numero + ": " + elemento.importe + " -> " + importe_des + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Vista previa de un canje: tasas de las dos monedas, la comisión (porcentaje de la moneda
        /// de origen) y el importe que se entrega en la moneda de destino.
        /// </summary>
        public static DataTable GetOFCanjeDivisas(int id_mone_ori, int id_mone_des, float importe, Identidad iden)
        {
            // Preview only: nothing is written and no counter is drawn. SICLAMON is read twice,
            // under the aliases o and d, so if either id matches no currency the query returns no
            // rows. The commission is that of the origin currency. Example: importe 100,
            // o.comision 3, o.tasa 1 and d.tasa 2 give importe_comision 3.00 and importe_des (100
            // − 3) × 1 / 2 = 48.50. The rates are read as stored, without the 1 that FoliosBD.Tasa
            // puts in place of a zero.
            SqlCommand cmd = new SqlCommand("SELECT o.id_mone AS id_mone_ori, o.cod_mone AS cod_mone_ori, o.tasa AS tasa_ori, " +
                                            " d.id_mone AS id_mone_des, d.cod_mone AS cod_mone_des, d.tasa AS tasa_des, " +
                                            " @importe AS importe, o.comision, ROUND(@importe * o.comision / 100, 2) AS importe_comision, " +
                                            " ROUND((@importe - @importe * o.comision / 100) * o.tasa / d.tasa, 2) AS importe_des " +
                                            "FROM SICLAMON o, SICLAMON d WHERE o.id_mone = @id_mone_ori AND d.id_mone = @id_mone_des");
            cmd.Parameters.Add("@id_mone_ori", SqlDbType.Int).Value = id_mone_ori;
            cmd.Parameters.Add("@id_mone_des", SqlDbType.Int).Value = id_mone_des;
            cmd.Parameters.Add("@importe", SqlDbType.Money).Value = importe;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Traslada los cargos abiertos del folio id_fact_ori al folio orden_des de id_face_des (que se
        /// crea si falta): los id_line de "cargos" (separados por comas) o, si viene vacío, todos los
        /// que pasen los filtros de fecha y servicio. Devuelve cuántos trasladó. Con cuenta_casa la
        /// opción es la de la caja general.
        /// </summary>
        public static int PutOFTraslado(OFTraslado elemento, bool cuenta_casa, Identidad iden)
        {
            // Transfers between house accounts are authorised and logged under the general cash
            // option; guest folio transfers use folio billing.
            int opcion = cuenta_casa ? 105007 : 105001;
            return FoliosBD.Escribir(opcion, iden, (MainLink, trans) =>
            {
                // The destination is found or created by ObtenerFolio. Passing 0 as the currency
                // means a new destination folio takes its owner's currency or the HOTETABL
                // default.
                int id_fact_des = FoliosBD.ObtenerFolio(elemento.id_face_des, elemento.orden_des, elemento.folio_ext_des, 0, MainLink, trans);
                // Reads the destination's currency and rate; COALESCE gives 1 when the folio's
                // currency is not in SICLAMON. The row is there because ObtenerFolio has just
                // returned or inserted this folio.
                DataTable des = FoliosBD.Tabla(FoliosBD.Comando("SELECT f.id_mone, COALESCE(m.tasa, 1) AS tasa FROM HOTEFACT f LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone WHERE f.id_fact = @id", "@id", id_fact_des), MainLink, trans);

                // The command starts with empty text because FoliosBD.Lista must first add the @l
                // parameters to it; only then can the SQL that names them be built.
                SqlCommand cmd = new SqlCommand("");
                // The shared condition picks live open lines (id_hfac 0) of the origin folio.
                // Excluding the destination means a transfer to the same folio matches nothing, so
                // it counts and moves zero lines.
                string condicion = " id_fact = @id_fact_ori AND id_hfac = 0 AND eliminado = 0 AND id_fact <> @id_fact_des ";
                // An explicit list of line ids takes precedence over the filters. With no list,
                // the date and concept filters apply, and each is switched off when its flag is 0.
                if (!string.IsNullOrEmpty(elemento.cargos) && elemento.cargos.Trim().Length > 0)
                    condicion += " AND id_line IN (" + FoliosBD.Lista(elemento.cargos, "@l", cmd) + ") ";
                else
                    condicion += " AND (@fecha_fil = 0 OR (fecha_cargo >= @fecha_ini AND fecha_cargo < @fecha_fin)) AND (@conc_fil = 0 OR id_pre0 = @id_pre0) ";
                cmd.Parameters.Add("@id_fact_ori", SqlDbType.Int).Value = elemento.id_fact_ori;
                cmd.Parameters.Add("@id_fact_des", SqlDbType.Int).Value = id_fact_des;
                cmd.Parameters.Add("@id_mone_des", SqlDbType.Int).Value = int.Parse(des.Rows[0]["id_mone"].ToString());
                cmd.Parameters.Add("@tasa_des", SqlDbType.Float).Value = double.Parse(des.Rows[0]["tasa"].ToString());
                cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = elemento.motivo ?? "";
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Parameters.Add("@fecha_fil", SqlDbType.Bit).Value = elemento.fecha_fil;
                // The date filter runs on fecha_cargo, from the start of fecha_ini's day up to,
                // but not including, the midnight after fecha_fin. A range from day 5 to day 7
                // therefore keeps charges made at any time on days 5, 6 and 7.
                cmd.Parameters.Add("@fecha_ini", SqlDbType.DateTime).Value = elemento.fecha_ini.Date;
                cmd.Parameters.Add("@fecha_fin", SqlDbType.DateTime).Value = elemento.fecha_fin.Date.AddDays(1);
                cmd.Parameters.Add("@conc_fil", SqlDbType.Bit).Value = elemento.conc_fil;
                cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
                // The three statements share the condition and must run in this order. The count
                // and the HOTETRAS audit rows come first, because the UPDATE moves id_fact to the
                // destination and the condition would then match none of the moved lines. A line
                // in another currency is re-expressed at its own rate over the destination's: 50
                // at tasa 1.2 moving to tasa 1.5 becomes 50 × 1.2 / 1.5 = 40.0000, with the
                // destination's currency and rate.
                cmd.CommandText = "SELECT COUNT(*) AS n FROM HOTELINE WHERE " + condicion + "; " +
                                  "INSERT INTO HOTETRAS (id_line, id_fact_ori, id_fact_des, motivo, fecha_oper, id_oper) " +
                                  "SELECT id_line, id_fact, @id_fact_des, @motivo, GETDATE(), @id_oper FROM HOTELINE WHERE " + condicion + "; " +
                                  "UPDATE HOTELINE SET importe = CASE WHEN id_mone = @id_mone_des THEN importe ELSE ROUND(importe * tasa / @tasa_des, 4) END, " +
                                  " tasa = CASE WHEN id_mone = @id_mone_des THEN tasa ELSE @tasa_des END, id_mone = @id_mone_des, id_fact = @id_fact_des WHERE " + condicion;
                // Tabla fills only the first result set, which is the count; that count is what
                // the method returns.
                int ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["n"].ToString());

                External.PutSevenManLogSheet(opcion, "Traslado de Cargos [" + ret + ": folio " + elemento.id_fact_ori + " -> " + id_fact_des + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Detalle de una línea para Print.OFCargoDetalle: 0 la línea, 1 la llamada, 2 su último
        /// traslado, 3 y 4 los cheques de punto de venta, 5 y 6 sus artículos. Con folio, la línea
        /// ha de estar abierta; sin él, ya facturada. Las llamadas y los puntos de venta no tienen
        /// tablas en este proyecto: sus tablas salen vacías.
        /// </summary>
        public static DataSet GetOFCargoDetalle(int id_line, bool folio, Identidad iden)
        {
            // Prefix for the operator and terminal tables, which live in the database named by
            // Configuracion.SEVEN_MAN_DB; the name is read each time the method runs.
            string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
            // The @folio test returns a row only from the matching side: with folio set the line
            // must still be open (id_hfac 0), without it the line must be closed. Each SELECT ...
            // WHERE 1 = 0 returns typed columns and no rows, so every table keeps its position in
            // the DataSet. The transfer query takes the latest HOTETRAS row by id_tras and joins
            // the origin's stay or external folio according to f.folio_ext, so only one of
            // habitacion and folio_ext is filled.
            SqlCommand cmd = new SqlCommand(
                "SELECT l.id_line, l.id_fact, l.fecha_cargo, COALESCE(c.cod_con0, t.cod_tcob, '') AS cod_con0, COALESCE(c.desc_con0, t.desc_tcob, '') AS desc_con0, " +
                " l.importe, l.tasa, l.corrige_a, l.descuento, l.manual, COALESCE(o.nombre, '') AS operador, COALESCE(te.nombre, '') AS nterminal, " +
                " l.DepAdelTarj, l.motivo, l.id_mone, COALESCE(m.cod_mone, '') AS cod_mone " +
                "FROM HOTELINE l LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 LEFT JOIN HOTETCOB t ON t.id_tcob = l.id_tcob " +
                " LEFT JOIN SICLAMON m ON m.id_mone = l.id_mone LEFT JOIN " + man + "[Operador] o ON o.id_oper = l.id_oper " +
                " LEFT JOIN " + man + "[Terminales] te ON te.id_terminal = l.id_terminal " +
                "WHERE l.id_line = @id_line AND ((@folio = 1 AND l.id_hfac = 0) OR (@folio = 0 AND l.id_hfac <> 0)); " +
                "SELECT '' AS cod_exte, '' AS digitos, '' AS desc_area, 0 AS duracion, 0 AS pulso, '' AS med_tiempo, 0 AS tiempo, '' AS consec_compro FROM HOTELINE WHERE 1 = 0; " +
                "SELECT TOP 1 COALESCE(h.habitacion, '') AS habitacion, f.nro_cheque AS cheque_o, tr.fecha_oper, COALESCE(o.nombre, '') AS operador, " +
                " COALESCE(x.num_tarj, 0) AS folio_ext, tr.motivo " +
                "FROM HOTETRAS tr JOIN HOTEFACT f ON f.id_fact = tr.id_fact_ori " +
                " LEFT JOIN HOTEFACE e ON f.folio_ext = 0 AND e.id_face = f.id_face LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                " LEFT JOIN HOTETARJ x ON f.folio_ext = 1 AND x.id_tarj = f.id_face LEFT JOIN " + man + "[Operador] o ON o.id_oper = tr.id_oper " +
                "WHERE tr.id_line = @id_line ORDER BY tr.id_tras DESC; " +
                "SELECT '' AS cod_pvta, 0 AS nro_cheque, '' AS nota FROM HOTELINE WHERE 1 = 0; " +
                "SELECT '' AS cod_pvta, 0 AS nro_cheque, '' AS nota FROM HOTELINE WHERE 1 = 0; " +
                "SELECT 0 AS cantidad, '' AS desc_arti FROM HOTELINE WHERE 1 = 0; " +
                "SELECT 0 AS cantidad, '' AS desc_arti FROM HOTELINE WHERE 1 = 0");
            cmd.Parameters.Add("@id_line", SqlDbType.Int).Value = id_line;
            cmd.Parameters.Add("@folio", SqlDbType.Bit).Value = folio;
            // ConsultaDS fills one DataTable per result set, in order, which is how positions 0 to
            // 6 line up with the statements above.
            return FoliosBD.ConsultaDS(cmd, iden);
        }

        /// <summary>
        /// Carga (cargo) o abono en el folio orden de id_face, creándolo si aún no existe. El
        /// importe, en id_mone_imp, pasa a la moneda del folio; id_line_cor marca la línea que se
        /// corrige. Devuelve el id_line. Con cuenta_casa la opción es la de la caja general.
        /// </summary>
        public static int PutOFFacturaCargos(OFFacturaCargos elemento, bool cuenta_casa, Identidad iden)
        {
            int opcion = cuenta_casa ? 105007 : 105001;
            return FoliosBD.Escribir(opcion, iden, (MainLink, trans) =>
            {
                // The folio is found or created. elemento.id_mone only matters when a new folio's
                // owner has no currency of its own.
                int id_fact = FoliosBD.ObtenerFolio(elemento.id_face, elemento.orden, elemento.folio_ext, elemento.id_mone, MainLink, trans);
                // FoliosBD.Convertir turns the amount from id_mone_imp into the folio currency and
                // rounds it to two decimals.
                double importe = FoliosBD.Convertir(elemento.importe, elemento.id_mone_imp, id_fact, MainLink, trans);
                // Charges are stored positive and credits negative, the same sign HOTELINE uses
                // for deposits, so a credit of 25 becomes −25. The line is manual and has no
                // payment type. When id_line_cor is not 0, it links the line to the line being
                // corrected.
                int ret = FoliosBD.InsertarLinea(id_fact, elemento.id_pre0, 0, elemento.cargo ? importe : -importe, elemento.motivo, elemento.id_line_cor, false, elemento.id_oper, MainLink, trans);

                // The log text names the corrected line only when there is one, for example "Abono
                // Corrección de 812 [folio 44: -25]".
                string AccAction = (elemento.cargo ? "Cargo" : "Abono") + (elemento.id_line_cor != 0 ? " Corrección de " + elemento.id_line_cor : "");
                External.PutSevenManLogSheet(opcion, AccAction + " [folio " + id_fact + ": " + (elemento.cargo ? importe : -importe) + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Descuento que el cierre nocturno aplicará a la estancia (o al folio externo).
        /// </summary>
        public static int PutOFHabFECIERDescuento(int id_face, int id_dcto, bool folio_ext, Identidad iden)
        {
            return FoliosBD.Escribir(105001, iden, (MainLink, trans) =>
            {
                // With folio_ext the id is an HOTETARJ id_tarj, otherwise an HOTEFACE id_face; the
                // same @id_face parameter serves both. The result is the affected row count, which
                // is 0 when the id does not exist.
                SqlCommand cmd = new SqlCommand(folio_ext ? "UPDATE HOTETARJ SET id_dcto = @id_dcto WHERE id_tarj = @id_face"
                                                          : "UPDATE HOTEFACE SET id_dcto = @id_dcto WHERE id_face = @id_face");
                cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = id_dcto;
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(105001, "Descuento de Cierre [" + (folio_ext ? "folio externo " : "estancia ") + id_face + ": " + id_dcto + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Lists the live pending payments (HOTEFCOB) of one folio in id_fcob order. The LEFT JOINs
        /// keep payments whose id_tcob matches no payment type; those rows show empty codes and
        /// currency 0. Rows must also match folio_ext, so the same id_fact with the other flag
        /// returns nothing.
        /// </summary>
        public static DataTable GetOFFacturaCobros(int id_fact, bool folio_ext, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT c.id_fcob, c.id_fact, c.folio_ext, c.id_cuenta, c.id_tcob, COALESCE(t.cod_tcob, '') AS cod_tcob, " +
                                            " COALESCE(t.desc_tcob, '') AS desc_tcob, COALESCE(t.id_mone, 0) AS id_mone, COALESCE(m.cod_mone, '') AS cod_mone, c.id_dega, " +
                                            " c.tarj_cred, c.mes, c.ano, c.entregado, c.propina, c.comision, c.aplicado, c.vuelto, c.tasa_monpag, c.eliminado " +
                                            "FROM HOTEFCOB c LEFT JOIN HOTETCOB t ON t.id_tcob = c.id_tcob LEFT JOIN SICLAMON m ON m.id_mone = t.id_mone " +
                                            "WHERE c.id_fact = @id_fact AND c.folio_ext = @folio_ext AND c.eliminado = 0 ORDER BY c.id_fcob");
            cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
            cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = folio_ext;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Guarda un cobro del folio (nuevo con id_fcob 0; folio_ext se toma del folio, porque el
        /// constructor de OFFacturaCobro no lo asigna). Con incluir_dega se añaden además, una
        /// sola vez, los prepagos asignados a la estancia o folio externo que aún no se aplicaron.
        /// </summary>
        public static int PutOFFacturaCobros(OFFacturaCobro elemento, bool incluir_dega, Identidad iden)
        {
            return FoliosBD.Escribir(105001, iden, (MainLink, trans) =>
            {
                // id_fcob 0 inserts and any other value updates that row. On insert, folio_ext is
                // copied from the folio when it exists and taken from the parameter otherwise; the
                // update leaves folio_ext unchanged. Both branches end with a SELECT of Id, so the
                // return value is the new or edited id_fcob.
                SqlCommand cmd = new SqlCommand(elemento.id_fcob == 0
                    ? "INSERT INTO HOTEFCOB (id_fact, folio_ext, id_cuenta, id_tcob, tarj_cred, mes, ano, entregado, propina, comision, aplicado, vuelto, tasa_monpag, eliminado) " +
                      "SELECT @id_fact, COALESCE((SELECT f.folio_ext FROM HOTEFACT f WHERE f.id_fact = @id_fact), @folio_ext), @id_cuenta, @id_tcob, @tarj_cred, @mes, @ano, " +
                      " @entregado, @propina, @comision, @aplicado, @vuelto, @tasa_monpag, @eliminado; " +
                      "SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTEFCOB SET id_fact = @id_fact, id_cuenta = @id_cuenta, id_tcob = @id_tcob, tarj_cred = @tarj_cred, mes = @mes, ano = @ano, " +
                      " entregado = @entregado, propina = @propina, comision = @comision, aplicado = @aplicado, vuelto = @vuelto, tasa_monpag = @tasa_monpag, eliminado = @eliminado " +
                      "WHERE id_fcob = @id_fcob; SELECT @id_fcob AS Id");
                cmd.Parameters.Add("@id_fcob", SqlDbType.Int).Value = elemento.id_fcob;
                cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = elemento.id_fact;
                cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = elemento.folio_ext;
                cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                cmd.Parameters.Add("@mes", SqlDbType.SmallInt).Value = elemento.mes;
                cmd.Parameters.Add("@ano", SqlDbType.SmallInt).Value = elemento.ano;
                cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = elemento.entregado;
                cmd.Parameters.Add("@propina", SqlDbType.Money).Value = elemento.propina;
                cmd.Parameters.Add("@comision", SqlDbType.Money).Value = elemento.comision;
                cmd.Parameters.Add("@aplicado", SqlDbType.Money).Value = elemento.aplicado;
                cmd.Parameters.Add("@vuelto", SqlDbType.Money).Value = elemento.vuelto;
                cmd.Parameters.Add("@tasa_monpag", SqlDbType.Float).Value = elemento.tasa_monpag;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                // Runs after the payment is saved. IncluirPrepagos skips prepayments that already
                // have a live payment row, so calling it on every save does not duplicate them.
                if (incluir_dega)
                    FoliosBD.IncluirPrepagos(elemento.id_fact, MainLink, trans);

                // A deleted flag takes precedence in the log label, so an edit that sets eliminado
                // is logged as Eliminar.
                string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_fcob == 0 ? "Crear" : "Editar";
                External.PutSevenManLogSheet(105001, AccAction + " Cobro [folio " + elemento.id_fact + ": " + elemento.aplicado + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Borra los cobros aún no cerrados del folio; devuelve cuántos.
        /// </summary>
        public static int DelOFFacturaCobros(int id_fact, Identidad iden)
        {
            return FoliosBD.Escribir(105001, iden, (MainLink, trans) =>
            {
                // Physically deletes every pending payment of the folio, prepayment rows included,
                // and returns how many were removed. Closed payments live in HOTEHFCO and are not
                // touched.
                SqlCommand cmd = FoliosBD.Comando("DELETE FROM HOTEFCOB WHERE id_fact = @id", "@id", id_fact);
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(105001, "Eliminar Cobros [folio " + id_fact + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Cierra el folio: sus líneas abiertas y sus cobros pasan a un folio cerrado (HOTEHFAC)
        /// numerado con nro_folio y, según factura, con número de factura o de recibo. Con
        /// incluir_dega se aplican los prepagos asignados; sin él, los cobros de prepagos se quitan.
        /// Devuelve el nro_folio.
        /// </summary>
        public static int PutOFCierreFactura(OFCierreFactura elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105001, iden, (MainLink, trans) =>
            {
                // Prepayments are settled before closing because CerrarFolio copies the pending
                // payments and marks as applied only the prepayments it finds among them.
                if (elemento.incluir_dega)
                {
                    FoliosBD.IncluirPrepagos(elemento.id_fact, MainLink, trans);
                }
                else
                {
                    // Without incluir_dega, the prepayment payment rows are dropped, so those
                    // prepayments stay unapplied and can be used by another folio or a later
                    // close.
                    SqlCommand cmd = FoliosBD.Comando("DELETE FROM HOTEFCOB WHERE id_fact = @id AND id_dega <> 0", "@id", elemento.id_fact);
                    cmd.Connection = MainLink;
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                }
                // DateTime.MaxValue as the cut-off closes every open line whatever its hotel date;
                // CuentaCasaLiquidacion passes a real day instead. The folio is closed as an
                // invoice or a receipt according to elemento.factura.
                DataRow dr = FoliosBD.CerrarFolio(elemento.id_fact, elemento.folio_ext, elemento.factura, DateTime.MaxValue, elemento.id_oper, MainLink, trans);
                int ret = int.Parse(dr["nro_folio"].ToString());

                // CerrarFolio sets only one of the two numbers, so the log shows the invoice
                // number for invoices and the receipt number otherwise.
                External.PutSevenManLogSheet(105001, "Cerrar Folio [" + ret + (elemento.factura ? " - Factura " + dr["nro_factura"] : " - Recibo " + dr["nro_recibo"]) + ": " + dr["total"] + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Depósito adelantado: abona en el folio el importe (en id_mone_impo, pasado a la moneda
        /// del folio) y lo numera con consec_dapt; con tarjeta, la línea guarda tarjeta y vencimiento
        /// en motivo. Con anulacion, revierte el depósito de la línea id_line con una corrección.
        /// Devuelve el número del depósito, o 0 si no hay depósito vivo que anular.
        /// </summary>
        public static int PutOFDepositoAdelantado(OFDepositoAdelantado elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105002, iden, (MainLink, trans) =>
            {
                int ret;
                SqlCommand cmd;
                // Annulment branch: it reverses an existing deposit and every path through it
                // returns before the code that creates a deposit.
                if (elemento.anulacion)
                {
                    // The deposit is found through its folio line and must not be annulled
                    // already. If none qualifies, the method returns 0; the transaction still
                    // commits, but nothing is changed or logged.
                    DataTable t = FoliosBD.Tabla(FoliosBD.Comando("SELECT d.id_dapt, d.numero, l.id_fact, l.id_tcob, l.importe FROM HOTEDAPT d JOIN HOTELINE l ON l.id_line = d.id_line " +
                                                                  "WHERE d.id_line = @id AND d.anulado = 0", "@id", elemento.id_line), MainLink, trans);
                    if (t.Rows.Count == 0)
                        return 0;
                    ret = int.Parse(t.Rows[0]["numero"].ToString());
                    // The reversing line goes to the deposit's folio with the same payment type
                    // and the opposite sign. Deposits are stored negative, so a deposit line of
                    // −200 is answered by +200. corrige_a points at the original line.
                    FoliosBD.InsertarLinea(int.Parse(t.Rows[0]["id_fact"].ToString()), 0, int.Parse(t.Rows[0]["id_tcob"].ToString()),
                                           -double.Parse(t.Rows[0]["importe"].ToString()), elemento.motivo, elemento.id_line, false, elemento.id_oper, MainLink, trans);
                    // The HOTEDAPT row keeps its number; it is only flagged as annulled, with the
                    // reason and time, which takes it out of the live totals and the cashier
                    // report.
                    cmd = new SqlCommand("UPDATE HOTEDAPT SET anulado = 1, motivo = @motivo, fecha_anul = GETDATE() WHERE id_dapt = @id_dapt");
                    cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = elemento.motivo ?? "";
                    cmd.Parameters.Add("@id_dapt", SqlDbType.Int).Value = int.Parse(t.Rows[0]["id_dapt"].ToString());
                    cmd.Connection = MainLink;
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();

                    External.PutSevenManLogSheet(105002, "Anular Depósito Adelantado [" + ret + ": " + elemento.motivo + "]", MainLink, trans, iden);
                    return ret;
                }

                // New deposit: the folio is found or created, and the deposit's currency is the
                // fallback for a new folio.
                int id_fact = FoliosBD.ObtenerFolio(elemento.id_face, elemento.orden, elemento.folio_ext, elemento.id_mone_impo, MainLink, trans);
                // The folio line carries the converted amount, while the HOTEDAPT row below keeps
                // the amount as received in id_mone_impo.
                double importe = FoliosBD.Convertir(elemento.importe, elemento.id_mone_impo, id_fact, MainLink, trans);
                bool tarjeta = !string.IsNullOrEmpty(elemento.tarj_cred);
                // With a card, the card number and the expiry date (year-month-day) are joined in
                // the line's motivo by a separator character; without a card, motivo is empty.
                // DepAdelTarj on the line records the same choice.
                string motivo = tarjeta ? elemento.tarj_cred + "ÿ" + elemento.fec_venc.ToString("yyyy-MM-dd") : "";
                // Deposits are credits, so the converted amount goes in negative: 150 received
                // becomes −150 on the folio.
                int id_line = FoliosBD.InsertarLinea(id_fact, 0, elemento.id_tcob, -importe, motivo, 0, tarjeta, elemento.id_oper, MainLink, trans);
                // The deposit number is drawn after the line exists. Both are in the same
                // transaction, so a later failure rolls back the line and the counter together.
                ret = FoliosBD.Consecutivo("consec_dapt", MainLink, trans);

                // Room and name depend on the owner. For an external folio, id_habi is 0 and
                // nombre is the card holder; for a stay, id_habi comes from HOTEFACE (0 if
                // missing) and nombre is empty.
                cmd = new SqlCommand("INSERT INTO HOTEDAPT (numero, id_line, id_fact, id_face, folio_ext, id_habi, nombre, id_mone, id_mone_impo, id_tcob, tarj_cred, fec_venc, importe, entregado, fecha, id_oper) " +
                                     "SELECT @numero, @id_line, @id_fact, @id_face, @folio_ext, " +
                                     " CASE WHEN @folio_ext = 1 THEN 0 ELSE COALESCE((SELECT e.id_habi FROM HOTEFACE e WHERE e.id_face = @id_face), 0) END, " +
                                     " CASE WHEN @folio_ext = 1 THEN COALESCE((SELECT x.nombre_titular FROM HOTETARJ x WHERE x.id_tarj = @id_face), '') ELSE '' END, " +
                                     " @id_mone, @id_mone_impo, @id_tcob, @tarj_cred, @fec_venc, @importe, @entregado, GETDATE(), @id_oper");
                cmd.Parameters.Add("@numero", SqlDbType.Int).Value = ret;
                cmd.Parameters.Add("@id_line", SqlDbType.Int).Value = id_line;
                cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = elemento.folio_ext;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                cmd.Parameters.Add("@id_mone_impo", SqlDbType.Int).Value = elemento.id_mone_impo;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                // Without a card, the expiry is stored as NULL instead of the fec_venc value.
                cmd.Parameters.Add("@fec_venc", SqlDbType.DateTime).Value = tarjeta ? (object)elemento.fec_venc : DBNull.Value;
                cmd.Parameters.Add("@importe", SqlDbType.Money).Value = elemento.importe;
                cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = elemento.entregado;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(105002, "Depósito Adelantado [" + ret + ": folio " + id_fact + ": " + elemento.importe + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Billetes contados por el operador en la moneda, en la fecha hotelera en curso.
        /// </summary>
        public static DataTable GetOFLiquidacionCajero(int id_mone, Identidad iden)
        {
            // The count belongs to the calling operator (iden.U) and to the current hotel date
            // read from HOTETABL.
            return FoliosBD.Consulta(FoliosBD.ComandoConteo(id_mone, iden), iden);
        }

        /// <summary>
        /// Informe de la liquidación del cajero en la moneda y la fecha hotelera: 0 los billetes
        /// contados, 1 lo que registró el operador (cobros de folios cerrados, depósitos, canjes y
        /// prepagos) y 2 el resumen contado / registrado / diferencia.
        /// </summary>
        public static DataSet RepOFLiquidacionCajero(int id_mone, Identidad iden)
        {
            // GetFechaHotelera supplies the day for the registered movements, while the count in
            // table 0 uses the hotel date read inside SQL from HOTETABL.
            DateTime fecha = GetFechaHotelera(iden);
            SqlCommand cmd = FoliosBD.ComandoConteo(id_mone, iden);
            // The second query reuses the @id_oper and @id_mone parameters added by ComandoConteo.
            // Registered money comes from four sources. Closed-folio payments count net of change
            // (entregado − vuelto), excluding prepayment rows, and live deposits and prepayments
            // count by the amount handed over. Exchanges count positive when this currency came in
            // as the origin and negative when it was paid out as the destination. Payments and
            // deposits must match the hotel date exactly, while exchanges and prepayments fall
            // between @fecha and the next midnight by their timestamps. ORDER BY 3 sorts by the
            // date column.
            cmd.CommandText += "; " +
                "SELECT 'Cobro' AS tipo, h.nro_folio AS documento, h.fecha, c.entregado - c.vuelto AS importe " +
                "FROM HOTEHFCO c JOIN HOTEHFAC h ON h.id_hfac = c.id_hfac JOIN HOTETCOB t ON t.id_tcob = c.id_tcob " +
                "WHERE c.eliminado = 0 AND c.id_dega = 0 AND h.eliminado = 0 AND h.id_oper = @id_oper AND t.id_mone = @id_mone AND h.fecha_hotelera = @fecha " +
                "UNION ALL SELECT 'Depósito', d.numero, d.fecha, d.entregado FROM HOTEDAPT d JOIN HOTELINE l ON l.id_line = d.id_line " +
                "WHERE d.anulado = 0 AND d.id_oper = @id_oper AND d.id_mone = @id_mone AND l.fecha_hotelera = @fecha " +
                "UNION ALL SELECT 'Canje', v.numero, v.fecha, v.importe FROM HOTECDIV v " +
                "WHERE v.eliminado = 0 AND v.id_oper = @id_oper AND v.id_mone_ori = @id_mone AND v.fecha >= @fecha AND v.fecha < @fecha2 " +
                "UNION ALL SELECT 'Canje', v.numero, v.fecha, -v.importe_des FROM HOTECDIV v " +
                "WHERE v.eliminado = 0 AND v.id_oper = @id_oper AND v.id_mone_des = @id_mone AND v.fecha >= @fecha AND v.fecha < @fecha2 " +
                "UNION ALL SELECT 'Prepago', p.nro_dega, p.Fecha_recepcion, p.entregado FROM HOTEDEGA p " +
                "WHERE p.eliminado = 0 AND p.operador = @id_oper AND p.id_mone = @id_mone AND p.Fecha_recepcion >= @fecha AND p.Fecha_recepcion < @fecha2 " +
                "ORDER BY 3";
            // The day without its time and the following midnight bound the timestamp ranges.
            cmd.Parameters.Add("@fecha", SqlDbType.DateTime).Value = fecha.Date;
            cmd.Parameters.Add("@fecha2", SqlDbType.DateTime).Value = fecha.Date.AddDays(1);
            DataSet ds = FoliosBD.ConsultaDS(cmd, iden);

            // The sums are made in C# over the filled tables: a count of 100 + 50 + 20 = 170
            // against 180 registered gives diferencia −10. Rounding is applied only to the summary
            // values.
            double contado = 0, registrado = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
                contado += double.Parse(dr["total"].ToString());
            foreach (DataRow dr in ds.Tables[1].Rows)
                registrado += double.Parse(dr["importe"].ToString());
            // The summary is added to the DataSet as a third table with one row for the currency,
            // so it sits at index 2.
            DataTable resumen = new DataTable();
            resumen.Columns.Add("id_mone", typeof(int));
            resumen.Columns.Add("contado", typeof(double));
            resumen.Columns.Add("registrado", typeof(double));
            resumen.Columns.Add("diferencia", typeof(double));
            resumen.Rows.Add(id_mone, Math.Round(contado, 2), Math.Round(registrado, 2), Math.Round(contado - registrado, 2));
            ds.Tables.Add(resumen);
            return ds;
        }

        /// <summary>
        /// Guarda una fila del conteo (nueva con id_lica 0) en la fecha hotelera en curso.
        /// </summary>
        public static int PutOFLiquidacionCajero(OFLiquidacionCajero elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105004, iden, (MainLink, trans) =>
            {
                // A new row takes the current hotel date from HOTETABL at insert time. An update
                // keeps the row's operator and date, and changes only currency, denomination,
                // quantity and the deleted flag.
                SqlCommand cmd = new SqlCommand(elemento.id_lica == 0
                    ? "INSERT INTO HOTELICA (id_oper, id_mone, billete, cantidad, fecha_hotelera, eliminado) " +
                      "SELECT @id_oper, @id_mone, @billete, @cantidad, " + FoliosBD.FechaHotelera + ", @eliminado; SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTELICA SET id_mone = @id_mone, billete = @billete, cantidad = @cantidad, eliminado = @eliminado WHERE id_lica = @id_lica; SELECT @id_lica AS Id");
                cmd.Parameters.Add("@id_lica", SqlDbType.Int).Value = elemento.id_lica;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                cmd.Parameters.Add("@billete", SqlDbType.Int).Value = elemento.billete;
                cmd.Parameters.Add("@cantidad", SqlDbType.Int).Value = elemento.cantidad;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_lica == 0 ? "Crear" : "Editar";
                External.PutSevenManLogSheet(105004, AccAction + " Liquidación de Cajero [" + elemento.billete + " x " + elemento.cantidad + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region FoliosExternos
        /// <summary>
        /// GetFoliosExternos and RepFoliosExternos build the same command. An elemento.id_tarj of 0
        /// lists all external folios, and Eliminado includes deleted ones. Each row carries the
        /// folio's open balance in total.
        /// </summary>
        public static DataTable GetFoliosExternos(FolioExterno elemento, FolioExternoFiltro p1, bool Eliminado, Identidad iden)
        {
            return FoliosBD.Consulta(FoliosBD.ComandoFoliosExternos(elemento, p1, Eliminado), iden);
        }

        public static DataTable RepFoliosExternos(FolioExterno elemento, FolioExternoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            return FoliosBD.Consulta(FoliosBD.ComandoFoliosExternos(elemento, elemento2, Eliminado), iden);
        }

        /// <summary>
        /// Crea (id_tarj 0), edita o marca eliminado un folio externo. Un folio nuevo sin número
        /// toma el siguiente. Devuelve el id_tarj.
        /// </summary>
        public static int PutFoliosExternos(FolioExterno elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105008, iden, (MainLink, trans) =>
            {
                // The insert reads FROM HOTETARJ with an aggregate and no GROUP BY, which yields
                // exactly one row even on an empty table, so one record is inserted. A num_tarj of
                // 0 becomes the highest existing number plus one (41 gives 42, and an empty table
                // gives 1); any other value is kept. On edit, num_tarj is written exactly as
                // given.
                SqlCommand cmd = new SqlCommand(elemento.id_tarj == 0
                    ? "INSERT INTO HOTETARJ (id_dega, id_cardex, id_dcto, id_cuenta, id_tipo, nombre_titular, fecha_vencim, fecha_emision, limite_cred, num_tarj, factura, eliminado, nro_cheque, credito) " +
                      "SELECT @id_dega, @id_cardex, @id_dcto, @id_cuenta, @id_tipo, @nombre_titular, @fecha_vencim, @fecha_emision, @limite_cred, " +
                      " CASE WHEN @num_tarj = 0 THEN COALESCE(MAX(num_tarj), 0) + 1 ELSE @num_tarj END, @factura, @eliminado, @nro_cheque, @credito FROM HOTETARJ; " +
                      "SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTETARJ SET id_dega = @id_dega, id_cardex = @id_cardex, id_dcto = @id_dcto, id_cuenta = @id_cuenta, id_tipo = @id_tipo, nombre_titular = @nombre_titular, " +
                      " fecha_vencim = @fecha_vencim, fecha_emision = @fecha_emision, limite_cred = @limite_cred, num_tarj = @num_tarj, factura = @factura, eliminado = @eliminado, " +
                      " nro_cheque = @nro_cheque, credito = @credito WHERE id_tarj = @id_tarj; SELECT @id_tarj AS Id");
                cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = elemento.id_tarj;
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                cmd.Parameters.Add("@id_tipo", SqlDbType.Int).Value = elemento.id_tipo;
                cmd.Parameters.Add("@nombre_titular", SqlDbType.VarChar, 60).Value = elemento.nombre_titular ?? "";
                cmd.Parameters.Add("@fecha_vencim", SqlDbType.DateTime).Value = elemento.fecha_vencim;
                cmd.Parameters.Add("@fecha_emision", SqlDbType.DateTime).Value = elemento.fecha_emision;
                cmd.Parameters.Add("@limite_cred", SqlDbType.Money).Value = elemento.limite_cred;
                cmd.Parameters.Add("@num_tarj", SqlDbType.Int).Value = elemento.num_tarj;
                cmd.Parameters.Add("@factura", SqlDbType.SmallInt).Value = elemento.factura;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                cmd.Parameters.Add("@nro_cheque", SqlDbType.Int).Value = elemento.nro_cheque;
                cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = elemento.credito;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                // The log uses ret, the id of the created or edited folio, together with the
                // holder's name.
                string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_tarj == 0 ? "Crear" : "Editar";
                External.PutSevenManLogSheet(105008, AccAction + " Folios Externos [" + ret + " - " + elemento.nombre_titular + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region Prepagos
        /// <summary>
        /// Prepagos asignados al elemento id_elem; modo dice de qué: 1 reserva, 2 rooming list,
        /// 3 check-in (estancia), 4 folio externo.
        /// </summary>
        public static DataTable GetPrepagosAsignados(int modo, int id_elem, Identidad iden)
        {
            // SelectPrepagos ends with a space, so the WHERE can be appended directly. Deleted
            // prepayments are left out, and the assigned element must match both the mode and the
            // id.
            SqlCommand cmd = new SqlCommand(FoliosBD.SelectPrepagos + "WHERE d.asignada_a = @modo AND d.id_refer = @id_elem AND d.eliminado = 0 ORDER BY d.nro_dega");
            cmd.Parameters.Add("@modo", SqlDbType.SmallInt).Value = modo;
            cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Asigna un prepago vivo y aún no aplicado al elemento; devuelve 1, o 0 si no lo asignó.
        /// </summary>
        public static int AddPrepagosAsignados(int modo, int id_elem, int id_dega, Identidad iden)
        {
            return FoliosBD.Escribir(105009, iden, (MainLink, trans) =>
            {
                // Only a live prepayment not yet applied to a closed folio (id_hfac 0) is changed,
                // and an existing assignment to another element is overwritten. The return value
                // is the affected row count; the log entry is written even when it is 0.
                SqlCommand cmd = new SqlCommand("UPDATE HOTEDEGA SET asignada_a = @modo, id_refer = @id_elem, fecha_asignacion = GETDATE() " +
                                                "WHERE id_dega = @id_dega AND eliminado = 0 AND id_hfac = 0");
                cmd.Parameters.Add("@modo", SqlDbType.SmallInt).Value = modo;
                cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = id_dega;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(105009, "Asignar Prepago [" + id_dega + " -> " + modo + ": " + id_elem + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Quita la asignación (del modo dado) de un prepago aún no aplicado, y los cobros
        /// pendientes que lo incluían.
        /// </summary>
        public static int DelPrepagosAsignados(int modo, int id_dega, Identidad iden)
        {
            return FoliosBD.Escribir(105009, iden, (MainLink, trans) =>
            {
                // Clears the assignment only when the prepayment is currently assigned in the
                // given mode and not yet applied; the assignment date goes back to NULL.
                SqlCommand cmd = new SqlCommand("UPDATE HOTEDEGA SET asignada_a = 0, id_refer = 0, fecha_asignacion = NULL " +
                                                "WHERE id_dega = @id_dega AND asignada_a = @modo AND id_hfac = 0");
                cmd.Parameters.Add("@modo", SqlDbType.SmallInt).Value = modo;
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = id_dega;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();
                // Pending payment rows carrying this prepayment are deleted only when the
                // unassignment actually happened. A wrong mode or an applied prepayment leaves
                // them in place.
                if (ret > 0)
                {
                    cmd = FoliosBD.Comando("DELETE FROM HOTEFCOB WHERE id_dega = @id", "@id", id_dega);
                    cmd.Connection = MainLink;
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                }

                External.PutSevenManLogSheet(105009, "Desasignar Prepago [" + id_dega + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Prepagos: el de elemento.id_dega, o los que pasen el filtro. modo 1 deja solo los libres
        /// (sin asignar ni aplicar). Sin Eliminado solo los vivos.
        /// </summary>
        public static DataTable GetPrepagos(int p0, Prepago elemento, PrepagoFiltro p2, bool Eliminado, Identidad iden)
        {
            // p0 is passed on as the mode: 1 keeps only prepayments neither assigned nor applied,
            // and other values impose no such limit. elemento supplies id_dega and id_cont, where
            // 0 means any.
            return FoliosBD.Consulta(FoliosBD.ComandoPrepagos(p0, elemento, p2, Eliminado), iden);
        }

        /// <summary>
        /// Same query as GetPrepagos with mode 0, so assigned and applied prepayments are listed
        /// too.
        /// </summary>
        public static DataTable RepPrepagos(Prepago elemento, PrepagoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            return FoliosBD.Consulta(FoliosBD.ComandoPrepagos(0, elemento, elemento2, Eliminado), iden);
        }

        /// <summary>
        /// Datos de la moneda del prepago con la comisión y el vuelto de lo entregado.
        /// </summary>
        public static DataTable GetPrepagosMoneInfo(int id_mone_dega, float importe, float entregado, Identidad iden)
        {
            // A preview computed by SQL from the currency row; nothing is stored. With comision 5
            // and tasa 1.1, importe 100 and entregado 120 give importe_comision 5.00, vuelto 20.00
            // and importe_base 110.00. An unknown currency returns no rows.
            SqlCommand cmd = new SqlCommand("SELECT m.id_mone, m.cod_mone, m.desc_mone, m.tasa, m.comision, @importe AS importe, @entregado AS entregado, " +
                                            " ROUND(@importe * m.comision / 100, 2) AS importe_comision, ROUND(@entregado - @importe, 2) AS vuelto, " +
                                            " ROUND(@importe * m.tasa, 2) AS importe_base " +
                                            "FROM SICLAMON m WHERE m.id_mone = @id_mone");
            cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone_dega;
            cmd.Parameters.Add("@importe", SqlDbType.Money).Value = importe;
            cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = entregado;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// ElimModo 0 crea (id_dega 0, con el siguiente nro_dega si no trae uno) o edita el prepago;
        /// 1 lo anula (eliminado, con fecha de anulación); 2 lo recupera. Devuelve el id_dega.
        /// </summary>
        public static int PutPrepagos(Prepago elemento, double entregado, float comision, int ElimModo, Identidad iden)
        {
            return FoliosBD.Escribir(105009, iden, (MainLink, trans) =>
            {
                SqlCommand cmd;
                string AccAction;
                // Modes 1 and 2 only switch the deleted flag and the annulment date. The other
                // parameters added below are still sent, but this statement does not name them.
                if (ElimModo == 1 || ElimModo == 2)
                {
                    cmd = new SqlCommand(ElimModo == 1 ? "UPDATE HOTEDEGA SET eliminado = 1, fecha_anulacion = GETDATE() WHERE id_dega = @id_dega; SELECT @id_dega AS Id"
                                                       : "UPDATE HOTEDEGA SET eliminado = 0, fecha_anulacion = NULL WHERE id_dega = @id_dega; SELECT @id_dega AS Id");
                    AccAction = ElimModo == 1 ? "Anular" : "Recuperar";
                }
                else if (elemento.id_dega == 0)
                {
                    // A new prepayment without a number takes the next consec_dega, and the value
                    // is written back into elemento.
                    if (elemento.nro_dega == 0)
                        elemento.nro_dega = FoliosBD.Consecutivo("consec_dega", MainLink, trans);
                    cmd = new SqlCommand("INSERT INTO HOTEDEGA (id_mone, tasa, nombre_depo, importe, entregado, comision, tarj_cred, documento_ext, Fecha_recepcion, fecha_caducidad, " +
                                         " nro_dega, id_endg, id_cont, doc_pa, operador, terminal, tasa_mb_co, id_dato, referencia, fecha_exp_tarj) " +
                                         "VALUES (@id_mone, @tasa, @nombre_depo, @importe, @entregado, @comision, @tarj_cred, @documento_ext, @Fecha_recepcion, @fecha_caducidad, " +
                                         " @nro_dega, @id_endg, @id_cont, @doc_pa, @operador, @terminal, @tasa_mb_co, @id_dato, @referencia, @fecha_exp_tarj); " +
                                         "SELECT SCOPE_IDENTITY() AS Id");
                    AccAction = "Crear";
                }
                else
                {
                    // Editing leaves nro_dega, operador, terminal, id_dato and the assignment
                    // columns as they are.
                    cmd = new SqlCommand("UPDATE HOTEDEGA SET id_mone = @id_mone, tasa = @tasa, nombre_depo = @nombre_depo, importe = @importe, entregado = @entregado, " +
                                         " comision = @comision, tarj_cred = @tarj_cred, documento_ext = @documento_ext, Fecha_recepcion = @Fecha_recepcion, " +
                                         " fecha_caducidad = @fecha_caducidad, id_endg = @id_endg, id_cont = @id_cont, doc_pa = @doc_pa, tasa_mb_co = @tasa_mb_co, " +
                                         " referencia = @referencia, fecha_exp_tarj = @fecha_exp_tarj WHERE id_dega = @id_dega; SELECT @id_dega AS Id");
                    AccAction = "Editar";
                }
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = elemento.tasa;
                cmd.Parameters.Add("@nombre_depo", SqlDbType.VarChar, 60).Value = elemento.nombre_depo ?? "";
                cmd.Parameters.Add("@importe", SqlDbType.Money).Value = elemento.importe;
                // entregado and comision come from the method's arguments, not from elemento.
                cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = entregado;
                cmd.Parameters.Add("@comision", SqlDbType.Money).Value = comision;
                cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                cmd.Parameters.Add("@documento_ext", SqlDbType.VarChar, 30).Value = elemento.documento_ext ?? "";
                cmd.Parameters.Add("@Fecha_recepcion", SqlDbType.DateTime).Value = elemento.Fecha_recepcion;
                cmd.Parameters.Add("@fecha_caducidad", SqlDbType.DateTime).Value = elemento.fecha_caducidad;
                cmd.Parameters.Add("@nro_dega", SqlDbType.Int).Value = elemento.nro_dega;
                cmd.Parameters.Add("@id_endg", SqlDbType.Int).Value = elemento.id_endg;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                cmd.Parameters.Add("@doc_pa", SqlDbType.VarChar, 30).Value = elemento.doc_pa ?? "";
                cmd.Parameters.Add("@operador", SqlDbType.Int).Value = elemento.operador;
                cmd.Parameters.Add("@terminal", SqlDbType.Int).Value = elemento.terminal;
                cmd.Parameters.Add("@tasa_mb_co", SqlDbType.Float).Value = elemento.tasa_mb_co;
                cmd.Parameters.Add("@id_dato", SqlDbType.Int).Value = elemento.id_dato;
                cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 60).Value = elemento.referencia ?? "";
                cmd.Parameters.Add("@fecha_exp_tarj", SqlDbType.DateTime).Value = elemento.fecha_exp_tarj;
                // Every branch ends with a SELECT of Id, so ret is the new or existing id_dega.
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                External.PutSevenManLogSheet(105009, AccAction + " Prepagos [" + ret + " - " + elemento.nombre_depo + " - " + elemento.importe + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Fragmentos pendientes del prepago, con su importe y lo que le quedaría.
        /// </summary>
        public static DataTable GetPrepagosFragmentar(int id_dega, Identidad iden)
        {
            // resto is the prepayment amount minus all its live fragments, repeated on every row:
            // an amount of 300 with fragments of 100 and 50 shows resto 150 on both rows. With no
            // live fragments the query returns no rows.
            SqlCommand cmd = FoliosBD.Comando("SELECT f.id_fdeg, f.id_dega, f.monto, f.eliminado, d.nro_dega, d.importe, " +
                                              " d.importe - (SELECT SUM(g.monto) FROM HOTEFDEG g WHERE g.id_dega = f.id_dega AND g.eliminado = 0) AS resto " +
                                              "FROM HOTEFDEG f JOIN HOTEDEGA d ON d.id_dega = f.id_dega WHERE f.id_dega = @id AND f.eliminado = 0 ORDER BY f.id_fdeg", "@id", id_dega);
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Adds (id_fdeg 0) or edits one planned fragment. Fragments do not change the prepayment
        /// until RunPrepagosFragmentar runs, and that method refuses the split when the fragments
        /// add up to more than the amount.
        /// </summary>
        public static int PutPrepagosFragmentar(PrepagoFragmentar elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105009, iden, (MainLink, trans) =>
            {
                SqlCommand cmd = new SqlCommand(elemento.id_fdeg == 0
                    ? "INSERT INTO HOTEFDEG (id_dega, monto, eliminado) VALUES (@id_dega, @monto, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTEFDEG SET monto = @monto, eliminado = @eliminado WHERE id_fdeg = @id_fdeg; SELECT @id_fdeg AS Id");
                cmd.Parameters.Add("@id_fdeg", SqlDbType.Int).Value = elemento.id_fdeg;
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                cmd.Parameters.Add("@monto", SqlDbType.Money).Value = elemento.monto;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_fdeg == 0 ? "Crear" : "Editar";
                External.PutSevenManLogSheet(105009, AccAction + " Fragmento de Prepago [" + elemento.id_dega + ": " + elemento.monto + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Parte el prepago: cada fragmento pasa a ser un prepago nuevo (copia con su monto y el
        /// siguiente nro_dega) y el original se queda con el resto; si el resto es cero, el original
        /// toma el último fragmento. Devuelve cuántos prepagos creó; 0 si no hay fragmentos, el
        /// prepago ya no está libre o los fragmentos superan su importe.
        /// </summary>
        public static int RunPrepagosFragmentar(int id_dega, Identidad iden)
        {
            return FoliosBD.Escribir(105009, iden, (MainLink, trans) =>
            {
                // Both reads run inside the transaction. The prepayment must be live and
                // unapplied, and the fragments come in id_fdeg order so that "the last one" is
                // well defined.
                DataTable d = FoliosBD.Tabla(FoliosBD.Comando("SELECT importe, nro_dega FROM HOTEDEGA WHERE id_dega = @id AND eliminado = 0 AND id_hfac = 0", "@id", id_dega), MainLink, trans);
                DataTable f = FoliosBD.Tabla(FoliosBD.Comando("SELECT id_fdeg, monto FROM HOTEFDEG WHERE id_dega = @id AND eliminado = 0 ORDER BY id_fdeg", "@id", id_dega), MainLink, trans);
                if (d.Rows.Count == 0 || f.Rows.Count == 0)
                    return 0;
                decimal importe = decimal.Parse(d.Rows[0]["importe"].ToString());
                decimal suma = 0;
                foreach (DataRow dr in f.Rows)
                    suma += decimal.Parse(dr["monto"].ToString());
                // Fragments adding up to more than the amount end the work with 0; returning
                // normally still commits, but nothing has been written.
                if (suma > importe)
                    return 0;
                // Example: an amount of 300 with fragments of 100 and 50 creates two new
                // prepayments, and the original keeps 150. With fragments of 100 and 200 the
                // remainder is 0, so only the 100 is copied, the original becomes the last
                // fragment (200), and the method returns 1.
                decimal resto = importe - suma;
                int nuevos = f.Rows.Count;
                if (resto == 0)
                {
                    nuevos--;
                    resto = decimal.Parse(f.Rows[nuevos]["monto"].ToString());
                }

                for (int i = 0; i < nuevos; i++)
                {
                    int nro = FoliosBD.Consecutivo("consec_dega", MainLink, trans);
                    // Each copy takes the next consec_dega and copies the original's currency,
                    // rate, depositor, documents, dates and assignment. importe and entregado are
                    // the fragment amount, and comision is 0.
                    SqlCommand cmd = new SqlCommand("INSERT INTO HOTEDEGA (id_mone, tasa, nombre_depo, importe, entregado, comision, tarj_cred, documento_ext, fecha_asignacion, Fecha_recepcion, " +
                                                    " fecha_caducidad, nro_dega, id_endg, id_cont, doc_pa, operador, terminal, tasa_mb_co, id_dato, asignada_a, id_refer, referencia, fecha_exp_tarj) " +
                                                    "SELECT id_mone, tasa, nombre_depo, @monto, @monto, 0, tarj_cred, documento_ext, fecha_asignacion, Fecha_recepcion, " +
                                                    " fecha_caducidad, @nro_dega, id_endg, id_cont, doc_pa, operador, terminal, tasa_mb_co, id_dato, asignada_a, id_refer, referencia, fecha_exp_tarj " +
                                                    "FROM HOTEDEGA WHERE id_dega = @id_dega");
                    cmd.Parameters.Add("@monto", SqlDbType.Money).Value = decimal.Parse(f.Rows[i]["monto"].ToString());
                    cmd.Parameters.Add("@nro_dega", SqlDbType.Int).Value = nro;
                    cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = id_dega;
                    cmd.Connection = MainLink;
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                }
                // The original is reduced to the remainder, and every fragment row of this
                // prepayment is removed, deleted ones included, so a second run finds nothing to
                // split.
                SqlCommand upd = new SqlCommand("UPDATE HOTEDEGA SET importe = @resto, entregado = @resto WHERE id_dega = @id_dega; " +
                                                "DELETE FROM HOTEFDEG WHERE id_dega = @id_dega");
                upd.Parameters.Add("@resto", SqlDbType.Money).Value = resto;
                upd.Parameters.Add("@id_dega", SqlDbType.Int).Value = id_dega;
                upd.Connection = MainLink;
                upd.Transaction = trans;
                upd.ExecuteNonQuery();

                // The log shows the original's nro_dega, read before the changes, and how many
                // prepayments were created.
                External.PutSevenManLogSheet(105009, "Fragmentar Prepago [" + d.Rows[0]["nro_dega"] + ": " + nuevos + " nuevos]", MainLink, trans, iden);
                return nuevos;
            });
        }
        #endregion

        #region Correcciones por folio
        /// <summary>
        /// Cobros en corrección del folio cerrado nro_folio. La primera vez, o con reload, se
        /// cargan de nuevo desde los cobros del folio.
        /// </summary>
        public static DataTable GetCorreccionesFolios(int nro_folio, bool reload, Identidad iden)
        {
            // Opens its own connection and transaction because loading the working copy writes to
            // HOTECORR. The result is committed before returning and rolled back if any step
            // throws.
            SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
            MainLink.Open();
            SqlTransaction trans = MainLink.BeginTransaction();
            try
            {
                // HOTECORR holds an editable copy of a closed folio's live payments. With reload,
                // the copy is deleted first. The INSERT copies from HOTEHFCO only when the folio
                // has no HOTECORR rows at all, so later calls keep earlier edits, and a copy whose
                // rows were all marked deleted is reloaded only with reload. The final SELECT is
                // the only result set, and it returns the live working rows.
                SqlCommand cmd = new SqlCommand(
                    "DELETE FROM HOTECORR WHERE id_hfac IN (SELECT h.id_hfac FROM HOTEHFAC h WHERE h.nro_folio = @nro_folio AND h.eliminado = 0) AND @reload = 1; " +
                    "INSERT INTO HOTECORR (id_hfco, id_hfac, id_cuenta, id_tcob, tarj_cred, entregado, propina, comision, aplicado, vuelto, tasa_monpag) " +
                    "SELECT c.id_hfco, c.id_hfac, c.id_cuenta, c.id_tcob, c.tarj_cred, c.entregado, c.propina, c.comision, c.aplicado, c.vuelto, c.tasa_monpag " +
                    "FROM HOTEHFCO c JOIN HOTEHFAC h ON h.id_hfac = c.id_hfac WHERE h.nro_folio = @nro_folio AND h.eliminado = 0 AND c.eliminado = 0 " +
                    " AND NOT EXISTS (SELECT 1 FROM HOTECORR x WHERE x.id_hfac = h.id_hfac); " +
                    "SELECT r.id_corr, r.id_hfco, r.id_hfac, h.nro_folio, h.total, r.id_cuenta, r.id_tcob, COALESCE(t.cod_tcob, '') AS cod_tcob, COALESCE(t.desc_tcob, '') AS desc_tcob, " +
                    " r.tarj_cred, r.entregado, r.propina, r.comision, r.aplicado, r.vuelto, r.tasa_monpag, r.eliminado " +
                    "FROM HOTECORR r JOIN HOTEHFAC h ON h.id_hfac = r.id_hfac LEFT JOIN HOTETCOB t ON t.id_tcob = r.id_tcob " +
                    "WHERE h.nro_folio = @nro_folio AND h.eliminado = 0 AND r.eliminado = 0 ORDER BY r.id_corr");
                cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = nro_folio;
                cmd.Parameters.Add("@reload", SqlDbType.Bit).Value = reload;
                DataTable t = FoliosBD.Tabla(cmd, MainLink, trans);
                trans.Commit();
                MainLink.Close();
                return t;
            }
            catch
            {
                trans.Rollback();
                MainLink.Close();
                throw;
            }
        }

        /// <summary>
        /// Inserts (id_corr 0) or edits one working row of a correction. A new row with id_hfco 0
        /// is a payment added during the correction; an edit never changes which closed payment or
        /// folio the row belongs to.
        /// </summary>
        public static int PutCorreccionesFolios(CorreccionFolio elemento, Identidad iden)
        {
            return FoliosBD.Escribir(105005, iden, (MainLink, trans) =>
            {
                SqlCommand cmd = new SqlCommand(elemento.id_corr == 0
                    ? "INSERT INTO HOTECORR (id_hfco, id_hfac, id_cuenta, id_tcob, tarj_cred, entregado, propina, comision, aplicado, vuelto, tasa_monpag, eliminado) " +
                      "VALUES (@id_hfco, @id_hfac, @id_cuenta, @id_tcob, @tarj_cred, @entregado, @propina, @comision, @aplicado, @vuelto, @tasa_monpag, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTECORR SET id_cuenta = @id_cuenta, id_tcob = @id_tcob, tarj_cred = @tarj_cred, entregado = @entregado, propina = @propina, comision = @comision, " +
                      " aplicado = @aplicado, vuelto = @vuelto, tasa_monpag = @tasa_monpag, eliminado = @eliminado WHERE id_corr = @id_corr; SELECT @id_corr AS Id");
                cmd.Parameters.Add("@id_corr", SqlDbType.Int).Value = elemento.id_corr;
                cmd.Parameters.Add("@id_hfco", SqlDbType.Int).Value = elemento.id_hfco;
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = elemento.id_hfac;
                cmd.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                cmd.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred ?? "";
                cmd.Parameters.Add("@entregado", SqlDbType.Money).Value = elemento.entregado;
                cmd.Parameters.Add("@propina", SqlDbType.Money).Value = elemento.propina;
                cmd.Parameters.Add("@comision", SqlDbType.Money).Value = elemento.comision;
                cmd.Parameters.Add("@aplicado", SqlDbType.Money).Value = elemento.aplicado;
                cmd.Parameters.Add("@vuelto", SqlDbType.Money).Value = elemento.vuelto;
                cmd.Parameters.Add("@tasa_monpag", SqlDbType.Float).Value = elemento.tasa_monpag;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_corr == 0 ? "Crear" : "Editar";
                External.PutSevenManLogSheet(105005, AccAction + " Corrección de Cobro [" + elemento.id_hfac + ": " + elemento.aplicado + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Sustituye los cobros del folio cerrado por los de la corrección (los anteriores quedan
        /// eliminados) y guarda el motivo. Devuelve cuántos cobros quedan; 0, sin cambiar nada, si
        /// no se cargó ninguna corrección.
        /// </summary>
        public static int ApplyCorreccionesFolios(int id_hfac, string motivo, Identidad iden)
        {
            return FoliosBD.Escribir(105005, iden, (MainLink, trans) =>
            {
                // The count includes working rows marked deleted, so a correction in which every
                // row was deleted is still applied.
                DataTable t = FoliosBD.Tabla(FoliosBD.Comando("SELECT COUNT(*) AS n FROM HOTECORR WHERE id_hfac = @id", "@id", id_hfac), MainLink, trans);
                if (int.Parse(t.Rows[0]["n"].ToString()) == 0)
                    return 0;
                // The order matters: the current closed payments are flagged deleted, the live
                // working rows are inserted as new payments, the reason is stored on the folio,
                // the working copy is removed, and the final SELECT counts what is left. id_dega,
                // mes and ano come from the original payment through id_hfco, and are 0 for rows
                // added in the correction. Example: of two payments, one is edited and one
                // deleted, and a third is added; two new live payments remain and 2 is returned.
                SqlCommand cmd = new SqlCommand(
                    "UPDATE HOTEHFCO SET eliminado = 1 WHERE id_hfac = @id_hfac AND eliminado = 0; " +
                    "INSERT INTO HOTEHFCO (id_hfac, id_cuenta, id_tcob, id_dega, tarj_cred, mes, ano, entregado, propina, comision, aplicado, vuelto, tasa_monpag) " +
                    "SELECT r.id_hfac, r.id_cuenta, r.id_tcob, COALESCE(o.id_dega, 0), r.tarj_cred, COALESCE(o.mes, 0), COALESCE(o.ano, 0), " +
                    " r.entregado, r.propina, r.comision, r.aplicado, r.vuelto, r.tasa_monpag " +
                    "FROM HOTECORR r LEFT JOIN HOTEHFCO o ON o.id_hfco = r.id_hfco WHERE r.id_hfac = @id_hfac AND r.eliminado = 0 ORDER BY r.id_corr; " +
                    "UPDATE HOTEHFAC SET motivo = @motivo WHERE id_hfac = @id_hfac; " +
                    "DELETE FROM HOTECORR WHERE id_hfac = @id_hfac; " +
                    "SELECT h.nro_folio, (SELECT COUNT(*) FROM HOTEHFCO c WHERE c.id_hfac = h.id_hfac AND c.eliminado = 0) AS n FROM HOTEHFAC h WHERE h.id_hfac = @id_hfac");
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = id_hfac;
                cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = motivo ?? "";
                // t is reused for the final result, whose single row gives the folio number for
                // the log and the count that is returned.
                t = FoliosBD.Tabla(cmd, MainLink, trans);
                int ret = int.Parse(t.Rows[0]["n"].ToString());

                External.PutSevenManLogSheet(105005, "Corregir Cobros del Folio [" + t.Rows[0]["nro_folio"] + ": " + motivo + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region Cuenta a Clientes
        /// <summary>
        /// Empresas (contables) a las que se cargan los folios, en el orden que lee
        /// HTMLSelects.AccEmpresasCombo: el título primero y el código después. Las da el
        /// procedimiento Get_LEmpresa01 (columnas empresa y Titulo) de la configuración de monedas.
        /// </summary>
        public static DataSet AccEmpresas(Identidad iden)
        {
            // EXEC is sent as command text through Consulta. The rows are copied into a new table
            // with trimmed values, Titulo first and empresa second, and wrapped in a DataSet that
            // holds only that table.
            DataTable t = FoliosBD.Consulta(new SqlCommand("EXEC [Get_LEmpresa01]"), iden);
            DataTable e = new DataTable();
            e.Columns.Add("Titulo");
            e.Columns.Add("empresa");
            foreach (DataRow dr in t.Rows)
                e.Rows.Add(dr["Titulo"].ToString().Trim(), dr["empresa"].ToString().Trim());
            DataSet ds = new DataSet();
            ds.Tables.Add(e);
            return ds;
        }

        /// <summary>
        /// Folio cerrado nro_folio: 0 la cabecera, 1 sus líneas, 2 sus cobros vivos. cardex es el
        /// nombre del perfil del folio: el de la empresa con empresa, el de la persona sin él.
        /// </summary>
        public static DataSet GetHistoricoFolios(int nro_folio, bool empresa, Identidad iden)
        {
            // The three result sets share @nro_folio and skip closed folios marked deleted. Lines
            // are joined through l.id_hfac, so table 1 holds exactly the lines stamped when the
            // folio was closed. Table 2 holds only live payments, which after
            // ApplyCorreccionesFolios are the corrected ones.
            string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
            SqlCommand cmd = new SqlCommand(
                "SELECT h.id_hfac, h.nro_folio, h.factura, h.nro_factura, h.nro_recibo, h.id_fact, h.id_face, h.folio_ext, h.empresa, h.habitacion, h.nombre, h.id_cardex, " +
                " COALESCE(CASE WHEN @empresa = 1 THEN k.nombre_empresa ELSE k.nombre END, '') AS cardex, h.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, h.tasa, h.total, " +
                " h.fecha, h.fecha_hotelera, h.id_oper, COALESCE(o.nombre, '') AS operador, h.motivo " +
                "FROM HOTEHFAC h LEFT JOIN HOTECARDEX k ON k.id_cardex = h.id_cardex LEFT JOIN SICLAMON m ON m.id_mone = h.id_mone " +
                " LEFT JOIN " + man + "[Operador] o ON o.id_oper = h.id_oper WHERE h.nro_folio = @nro_folio AND h.eliminado = 0; " +
                "SELECT l.id_line, l.fecha_cargo, l.fecha_hotelera, COALESCE(c.cod_con0, t.cod_tcob, '') AS cod_con0, COALESCE(c.desc_con0, t.desc_tcob, '') AS desc_con0, " +
                " l.importe, l.descuento, l.corrige_a, l.motivo " +
                "FROM HOTELINE l JOIN HOTEHFAC h ON h.id_hfac = l.id_hfac LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 LEFT JOIN HOTETCOB t ON t.id_tcob = l.id_tcob " +
                "WHERE h.nro_folio = @nro_folio AND h.eliminado = 0 AND l.eliminado = 0 ORDER BY l.id_line; " +
                "SELECT p.id_hfco, p.id_tcob, COALESCE(t.cod_tcob, '') AS cod_tcob, COALESCE(t.desc_tcob, '') AS desc_tcob, p.id_cuenta, p.id_dega, p.tarj_cred, " +
                " p.entregado, p.propina, p.comision, p.aplicado, p.vuelto, p.tasa_monpag " +
                "FROM HOTEHFCO p JOIN HOTEHFAC h ON h.id_hfac = p.id_hfac LEFT JOIN HOTETCOB t ON t.id_tcob = p.id_tcob " +
                "WHERE h.nro_folio = @nro_folio AND h.eliminado = 0 AND p.eliminado = 0 ORDER BY p.id_hfco");
            cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = nro_folio;
            cmd.Parameters.Add("@empresa", SqlDbType.Bit).Value = empresa;
            return FoliosBD.ConsultaDS(cmd, iden);
        }

        /// <summary>
        /// Asigna el perfil id_cardex al folio cerrado nro_folio.
        /// </summary>
        public static int PutHistoricoFoliosCardex(int nro_folio, int id_cardex, Identidad iden)
        {
            return FoliosBD.Escribir(105006, iden, (MainLink, trans) =>
            {
                // Updates by folio number rather than by id, and returns the affected count: 0
                // when no live closed folio has that number. HOTEFACT keeps its own id_cardex.
                SqlCommand cmd = new SqlCommand("UPDATE HOTEHFAC SET id_cardex = @id_cardex WHERE nro_folio = @nro_folio AND eliminado = 0");
                cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = id_cardex;
                cmd.Parameters.Add("@nro_folio", SqlDbType.Int).Value = nro_folio;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(105006, "Perfil del Folio [" + nro_folio + " -> " + id_cardex + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Folios cerrados entre las fechas hoteleras, de la empresa (vacío: todas). modo 2 da una
        /// fila por cobro; los demás, una por folio. Con id_mone los importes se dan también en esa
        /// moneda (a la tasa dada o, con 0, a la suya). La tabla 1 da los totales, por moneda del
        /// folio con agrup_mone. El filtro de notas no se aplica (las notas son de la facturación de empresas).
        /// </summary>
        public static DataSet RepHistoricoFolios(int modo, DateTime fec_ini, DateTime fec_fin, string empresa, HistoricoFoliosFiltro elemento2, int id_mone, float tasa, bool agrup_mone, Identidad iden)
        {
            // A target currency given without a rate uses its current SICLAMON rate. That read
            // opens a separate, short connection with no transaction, and FoliosBD.Tasa turns a
            // missing or zero rate into 1.
            double tasa_conv = tasa;
            if (id_mone != 0 && tasa_conv == 0)
            {
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                MainLink.Open();
                tasa_conv = FoliosBD.Tasa(id_mone, MainLink, null);
                MainLink.Close();
            }
            // Filter shared by all result sets. The hotel date range includes the whole fec_fin
            // day, an empty empresa matches every company, and each Fil_ flag set to 0 disables
            // its test. The payment-type filter keeps folios with at least one live payment of
            // that code. The text ends with a space so ORDER BY and GROUP BY can follow directly.
            string donde = "h.eliminado = 0 AND h.fecha_hotelera >= @fec_ini AND h.fecha_hotelera < @fec_fin AND (@empresa = '' OR h.empresa = @empresa) " +
                           " AND (@Fil_cod_tcob = 0 OR EXISTS (SELECT 1 FROM HOTEHFCO p2 JOIN HOTETCOB t2 ON t2.id_tcob = p2.id_tcob WHERE p2.id_hfac = h.id_hfac AND p2.eliminado = 0 AND t2.cod_tcob = @vFil_cod_tcob)) " +
                           " AND (@Fil_refer_thab = 0 OR h.habitacion = @vFil_refer_thab) AND (@Fil_id_oper = 0 OR h.id_oper = @vFil_id_oper) " +
                           " AND (@Fil_nro_factura = 0 OR (h.factura = 1 AND h.nro_factura >= @vFil_nro_factura AND h.nro_factura <= @vFil_nro_factura2)) " +
                           " AND (@Fil_nro_recibo = 0 OR (h.factura = 0 AND h.nro_recibo >= @vFil_nro_recibo AND h.nro_recibo <= @vFil_nro_recibo2)) ";
            // Template in which {0} becomes a column. Without a target currency the amount is
            // returned as it is; otherwise it goes from the folio's stored rate to the target
            // rate, so a total of 100 at h.tasa 1 with @tasa 0.8 gives 125.00.
            string conv = "CASE WHEN @id_mone = 0 THEN {0} ELSE ROUND({0} * h.tasa / @tasa, 2) END";
            string sql;
            // Mode 2 joins the payments, so a folio with three live payments yields three rows,
            // each with its applied amount. Other modes give one row per closed folio with its
            // total.
            if (modo == 2)
            {
                sql = "SELECT h.nro_folio, h.factura, h.nro_factura, h.nro_recibo, h.fecha_hotelera, h.habitacion, h.nombre, h.empresa, COALESCE(m.cod_mone, '') AS cod_mone, " +
                      " COALESCE(t.cod_tcob, '') AS cod_tcob, COALESCE(t.desc_tcob, '') AS desc_tcob, p.tarj_cred, p.aplicado AS importe, " + string.Format(conv, "p.aplicado") + " AS importe_mone " +
                      "FROM HOTEHFCO p JOIN HOTEHFAC h ON h.id_hfac = p.id_hfac LEFT JOIN HOTETCOB t ON t.id_tcob = p.id_tcob LEFT JOIN SICLAMON m ON m.id_mone = h.id_mone " +
                      "WHERE p.eliminado = 0 AND " + donde + "ORDER BY h.nro_folio, p.id_hfco; ";
            }
            else
            {
                sql = "SELECT h.id_hfac, h.nro_folio, h.factura, h.nro_factura, h.nro_recibo, h.fecha, h.fecha_hotelera, h.habitacion, h.nombre, h.empresa, h.id_cardex, " +
                      " h.id_oper, h.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, h.total AS importe, " + string.Format(conv, "h.total") + " AS importe_mone " +
                      "FROM HOTEHFAC h LEFT JOIN SICLAMON m ON m.id_mone = h.id_mone WHERE " + donde + "ORDER BY h.nro_folio; ";
            }
            // The totals are always computed from folio totals, in mode 2 as well. Grouped, there
            // is one row per folio currency; ungrouped, there is a single row, with 0 from
            // COALESCE when no folio matches.
            sql += agrup_mone
                ? "SELECT h.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, COUNT(*) AS folios, SUM(h.total) AS importe, SUM(" + string.Format(conv, "h.total") + ") AS importe_mone " +
                  "FROM HOTEHFAC h LEFT JOIN SICLAMON m ON m.id_mone = h.id_mone WHERE " + donde + "GROUP BY h.id_mone, m.cod_mone ORDER BY m.cod_mone"
                : "SELECT COUNT(*) AS folios, COALESCE(SUM(h.total), 0) AS importe, COALESCE(SUM(" + string.Format(conv, "h.total") + "), 0) AS importe_mone FROM HOTEHFAC h WHERE " + donde;

            SqlCommand cmd = new SqlCommand(sql);
            cmd.Parameters.Add("@fec_ini", SqlDbType.DateTime).Value = fec_ini.Date;
            cmd.Parameters.Add("@fec_fin", SqlDbType.DateTime).Value = fec_fin.Date.AddDays(1);
            cmd.Parameters.Add("@empresa", SqlDbType.VarChar, 3).Value = (empresa ?? "").Trim();
            cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
            // A zero rate is sent as 1, so @tasa is never zero when the ELSE branch of the
            // conversion divides by it.
            cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa_conv == 0 ? 1 : tasa_conv;
            cmd.Parameters.Add("@Fil_cod_tcob", SqlDbType.Bit).Value = elemento2.Fil_cod_tcob;
            cmd.Parameters.Add("@vFil_cod_tcob", SqlDbType.VarChar, 10).Value = (elemento2.vFil_cod_tcob ?? "").Trim();
            cmd.Parameters.Add("@Fil_refer_thab", SqlDbType.Bit).Value = elemento2.Fil_refer_thab;
            cmd.Parameters.Add("@vFil_refer_thab", SqlDbType.VarChar, 10).Value = (elemento2.vFil_refer_thab ?? "").Trim();
            cmd.Parameters.Add("@Fil_id_oper", SqlDbType.Bit).Value = elemento2.Fil_id_oper;
            cmd.Parameters.Add("@vFil_id_oper", SqlDbType.Int).Value = elemento2.vFil_id_oper;
            cmd.Parameters.Add("@Fil_nro_factura", SqlDbType.Bit).Value = elemento2.Fil_nro_factura;
            cmd.Parameters.Add("@vFil_nro_factura", SqlDbType.Int).Value = elemento2.vFil_nro_factura;
            cmd.Parameters.Add("@vFil_nro_factura2", SqlDbType.Int).Value = elemento2.vFil_nro_factura2;
            cmd.Parameters.Add("@Fil_nro_recibo", SqlDbType.Bit).Value = elemento2.Fil_nro_recibo;
            cmd.Parameters.Add("@vFil_nro_recibo", SqlDbType.Int).Value = elemento2.vFil_nro_recibo;
            cmd.Parameters.Add("@vFil_nro_recibo2", SqlDbType.Int).Value = elemento2.vFil_nro_recibo2;
            return FoliosBD.ConsultaDS(cmd, iden);
        }
        #endregion

        #region Caja General
        /// <summary>
        /// Cuentas de la casa: folios externos vivos cuyo tipo es de cuenta casa, con su saldo
        /// abierto (total) y la moneda de su tipo.
        /// </summary>
        public static DataTable GetCuentaCasa(CuentaCasaFiltro elemento2, Identidad iden)
        {
            // SelectCuentaCasa ends with a condition and a space, so the filters are appended with
            // AND. The name filter is a contains match, built below with % on both sides.
            SqlCommand cmd = new SqlCommand(FoliosBD.SelectCuentaCasa +
                " AND (@Fil_id_tipo = 0 OR x.id_tipo = @vFil_id_tipo) AND (@Fil_nombre_titular = 0 OR x.nombre_titular LIKE @vFil_nombre_titular) " +
                " AND (@Fil_num_tarj = 0 OR x.num_tarj = @vFil_num_tarj) " +
                " AND (@Fil_fecha_emision = 0 OR (x.fecha_emision >= @d_fecha_emision AND x.fecha_emision < @h_fecha_emision)) " +
                " AND (@Fil_fecha_vencim = 0 OR (x.fecha_vencim >= @d_fecha_vencim AND x.fecha_vencim < @h_fecha_vencim)) ORDER BY x.num_tarj");
            // @id_tarj 0 keeps every live house account; the parameter has to exist because
            // SelectCuentaCasa names it.
            cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = 0;
            cmd.Parameters.Add("@Fil_id_tipo", SqlDbType.Bit).Value = elemento2.Fil_id_tipo;
            cmd.Parameters.Add("@vFil_id_tipo", SqlDbType.Int).Value = elemento2.vFil_id_tipo;
            cmd.Parameters.Add("@Fil_nombre_titular", SqlDbType.Bit).Value = elemento2.Fil_nombre_titular;
            cmd.Parameters.Add("@vFil_nombre_titular", SqlDbType.VarChar, 62).Value = "%" + (elemento2.vFil_nombre_titular ?? "").Trim() + "%";
            cmd.Parameters.Add("@Fil_num_tarj", SqlDbType.Bit).Value = elemento2.Fil_num_tarj;
            cmd.Parameters.Add("@vFil_num_tarj", SqlDbType.Int).Value = elemento2.vFil_num_tarj;
            // FiltroFecha always adds the @Fil_, @d_ and @h_ parameters with the given suffix,
            // matching the names in the SQL above, even when the filter is off.
            FoliosBD.FiltroFecha(cmd, "fecha_emision", elemento2.Fil_fecha_emision, elemento2.Fil_fecha_emision_modo, elemento2.vFil_fecha_emision, elemento2.vFil_fecha_emision2);
            FoliosBD.FiltroFecha(cmd, "fecha_vencim", elemento2.Fil_fecha_vencim, elemento2.Fil_fecha_vencim_modo, elemento2.vFil_fecha_vencim, elemento2.vFil_fecha_vencim2);
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// All live house accounts for a drop-down, with the same columns as GetCuentaCasa and no
        /// filters.
        /// </summary>
        public static DataTable GetCuentaCasaCombo(Identidad iden)
        {
            SqlCommand cmd = new SqlCommand(FoliosBD.SelectCuentaCasa + " ORDER BY x.num_tarj");
            cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = 0;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// One account by id_tarj, or no rows when it is deleted or its type is not a house
        /// account.
        /// </summary>
        public static DataTable GetCuentaCasaDetalle(int id_tarj, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand(FoliosBD.SelectCuentaCasa);
            cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = id_tarj;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Liquida las cuentas de la casa de "elementos" (id_tarj separados por comas): en cada
        /// folio, las líneas abiertas hasta la fecha hotelera "fecha" pasan a un folio cerrado con
        /// número de recibo. Devuelve una fila por folio liquidado; sin permiso, ninguna.
        /// </summary>
        public static DataTable CuentaCasaLiquidacion(string elementos, DateTime fecha, Identidad iden)
        {
            // The result table is built outside the lambda so the rows added inside it remain
            // after Escribir returns. Without permission Escribir does not run the lambda, and the
            // table comes back empty.
            DataTable ret = new DataTable();
            ret.Columns.Add("id_tarj", typeof(int));
            ret.Columns.Add("tarjeta", typeof(int));
            ret.Columns.Add("nombre", typeof(string));
            ret.Columns.Add("nro_folio", typeof(int));
            ret.Columns.Add("nro_recibo", typeof(int));
            ret.Columns.Add("total", typeof(decimal));
            FoliosBD.Escribir(105007, iden, (MainLink, trans) =>
            {
                SqlCommand cmd = new SqlCommand("");
                // An empty or blank list returns 0 before any query; Escribir then commits an
                // empty transaction, and nothing is logged.
                string lista = FoliosBD.Lista(elementos, "@t", cmd);
                if (lista == "")
                    return 0;
                // One row per folio of the chosen accounts that has at least one live open line
                // with a hotel date before the cut-off; DISTINCT removes the duplicates produced
                // by the join on lines. Accounts whose type is not a house account are skipped.
                cmd.CommandText = "SELECT DISTINCT x.id_tarj, x.num_tarj, x.nombre_titular, f.id_fact FROM HOTETARJ x " +
                                  "JOIN HOTETIPO t ON t.id_tipo = x.id_tipo AND t.cuenta_casa = 1 JOIN HOTEFACT f ON f.folio_ext = 1 AND f.id_face = x.id_tarj " +
                                  "JOIN HOTELINE l ON l.id_fact = f.id_fact AND l.id_hfac = 0 AND l.eliminado = 0 AND l.fecha_hotelera < @hasta " +
                                  "WHERE x.id_tarj IN (" + lista + ") ORDER BY x.num_tarj, f.id_fact";
                // The cut-off is the midnight after fecha, so lines dated on fecha itself are
                // included.
                cmd.Parameters.Add("@hasta", SqlDbType.DateTime).Value = fecha.Date.AddDays(1);
                foreach (DataRow fo in FoliosBD.Tabla(cmd, MainLink, trans).Rows)
                {
                    // Each folio is closed as a receipt (factura false) with its own nro_folio and
                    // receipt number, the same cut-off and the caller as operator. Lines dated
                    // after fecha stay open in the folio.
                    DataRow dr = FoliosBD.CerrarFolio(int.Parse(fo["id_fact"].ToString()), true, false, fecha.Date.AddDays(1), iden.U, MainLink, trans);
                    ret.Rows.Add(fo["id_tarj"], fo["num_tarj"], fo["nombre_titular"], dr["nro_folio"], dr["nro_recibo"], dr["total"]);
                }

                // The log lists the requested ids, the cut-off day and how many folios were
                // closed.
                External.PutSevenManLogSheet(105007, "Liquidación de Cuentas Casa [" + elementos + " al " + fecha.ToString("yyyy-MM-dd") + ": " + ret.Rows.Count + " folios]", MainLink, trans, iden);
                return ret.Rows.Count;
            });
            // The table is returned even when nothing was closed. If any folio fails, Escribir
            // rolls back all of them and the exception reaches the caller.
            return ret;
        }

        /// <summary>
        /// Líneas de la cuenta casa entre las fechas hoteleras. incluir: 0 las pendientes, 1 las
        /// liquidadas, otro valor todas.
        /// </summary>
        public static DataTable RepCuentaCasa(int id_tarj, DateTime fec_ini, DateTime fec_fin, int incluir, Identidad iden)
        {
            // Every folio of the account is included. The hotel date range covers the whole
            // fec_fin day. liquidado is 1 once a line has been stamped with a closed folio, and
            // nro_folio is 0 for lines not yet liquidated.
            string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
            SqlCommand cmd = new SqlCommand("SELECT x.id_tarj, x.num_tarj AS tarjeta, x.nombre_titular AS nombre, l.id_line, l.fecha_cargo, l.fecha_hotelera, " +
                                            " COALESCE(c.cod_con0, t.cod_tcob, '') AS cod_con0, COALESCE(c.desc_con0, t.desc_tcob, '') AS desc_con0, l.importe, l.corrige_a, l.motivo, " +
                                            " COALESCE(o.nombre, '') AS operador, CASE WHEN l.id_hfac = 0 THEN 0 ELSE 1 END AS liquidado, COALESCE(h.nro_folio, 0) AS nro_folio " +
                                            "FROM HOTETARJ x JOIN HOTEFACT f ON f.folio_ext = 1 AND f.id_face = x.id_tarj JOIN HOTELINE l ON l.id_fact = f.id_fact " +
                                            " LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 LEFT JOIN HOTETCOB t ON t.id_tcob = l.id_tcob LEFT JOIN HOTEHFAC h ON h.id_hfac = l.id_hfac " +
                                            " LEFT JOIN " + man + "[Operador] o ON o.id_oper = l.id_oper " +
                                            "WHERE x.id_tarj = @id_tarj AND l.eliminado = 0 AND l.fecha_hotelera >= @fec_ini AND l.fecha_hotelera < @fec_fin " +
                                            " AND ((@incluir = 0 AND l.id_hfac = 0) OR (@incluir = 1 AND l.id_hfac <> 0) OR @incluir NOT IN (0, 1)) ORDER BY l.fecha_cargo, l.id_line");
            cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = id_tarj;
            cmd.Parameters.Add("@fec_ini", SqlDbType.DateTime).Value = fec_ini.Date;
            cmd.Parameters.Add("@fec_fin", SqlDbType.DateTime).Value = fec_fin.Date.AddDays(1);
            cmd.Parameters.Add("@incluir", SqlDbType.Int).Value = incluir;
            return FoliosBD.Consulta(cmd, iden);
        }
        #endregion

        #region Histórico de Depositos Adelantados
        /// <summary>
        /// Depósitos adelantados (también los anulados) que pasen el filtro; con reporte, la tabla 1
        /// da los totales vivos por moneda del importe.
        /// </summary>
        public static DataSet GetHistoricoDepositosAdelantados(HISTDAFiltro elemento, bool reporte, Identidad iden)
        {
            // The list includes annulled deposits, while the totals add anulado = 0; the same
            // parameters serve both statements. The currency filter compares the received currency
            // id_mone_impo, and the time filter uses the deposit timestamp d.fecha through the
            // @d_hora and @h_hora bounds.
            string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
            string donde = "(@Fil_numero = 0 OR d.numero = @vFil_numero) AND (@Fil_nombre = 0 OR d.nombre LIKE @vFil_nombre) " +
                           " AND (@Fil_id_habi = 0 OR d.id_habi = @vFil_id_habi) AND (@Fil_id_mone = 0 OR d.id_mone_impo = @vFil_id_mone) " +
                           " AND (@Fil_hora = 0 OR (d.fecha >= @d_hora AND d.fecha < @h_hora)) ";
            string sql = "SELECT d.id_dapt, d.numero, d.fecha, d.id_line, d.id_fact, d.id_face, d.folio_ext, d.id_habi, COALESCE(h.habitacion, '') AS habitacion, d.nombre, " +
                         " d.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, d.id_mone_impo, COALESCE(mi.cod_mone, '') AS cod_mone_impo, d.importe, d.entregado, " +
                         " d.id_tcob, COALESCE(t.cod_tcob, '') AS cod_tcob, COALESCE(t.desc_tcob, '') AS desc_tcob, d.tarj_cred, d.fec_venc, d.id_oper, COALESCE(o.nombre, '') AS operador, " +
                         " d.anulado, d.motivo, d.fecha_anul " +
                         "FROM HOTEDAPT d LEFT JOIN HOTEHABI h ON h.id_habi = d.id_habi LEFT JOIN SICLAMON m ON m.id_mone = d.id_mone LEFT JOIN SICLAMON mi ON mi.id_mone = d.id_mone_impo " +
                         " LEFT JOIN HOTETCOB t ON t.id_tcob = d.id_tcob LEFT JOIN " + man + "[Operador] o ON o.id_oper = d.id_oper " +
                         "WHERE " + donde + "ORDER BY d.numero";
            // Totals are per received currency and add d.importe as received, not the amount
            // converted to the folio currency.
            if (reporte)
                sql += "; SELECT d.id_mone_impo, COALESCE(mi.cod_mone, '') AS cod_mone_impo, COUNT(*) AS depositos, SUM(d.importe) AS importe " +
                       "FROM HOTEDAPT d LEFT JOIN SICLAMON mi ON mi.id_mone = d.id_mone_impo WHERE d.anulado = 0 AND " + donde +
                       "GROUP BY d.id_mone_impo, mi.cod_mone ORDER BY mi.cod_mone";
            SqlCommand cmd = new SqlCommand(sql);
            cmd.Parameters.Add("@Fil_numero", SqlDbType.Bit).Value = elemento.Fil_numero;
            cmd.Parameters.Add("@vFil_numero", SqlDbType.Int).Value = elemento.vFil_numero;
            cmd.Parameters.Add("@Fil_nombre", SqlDbType.Bit).Value = elemento.Fil_nombre;
            cmd.Parameters.Add("@vFil_nombre", SqlDbType.VarChar, 62).Value = "%" + (elemento.vFil_nombre ?? "").Trim() + "%";
            cmd.Parameters.Add("@Fil_id_habi", SqlDbType.Bit).Value = elemento.Fil_id_habi;
            cmd.Parameters.Add("@vFil_id_habi", SqlDbType.Int).Value = elemento.vFil_id_habi;
            cmd.Parameters.Add("@Fil_id_mone", SqlDbType.Bit).Value = elemento.Fil_id_mone;
            cmd.Parameters.Add("@vFil_id_mone", SqlDbType.Int).Value = elemento.vFil_id_mone;
            FoliosBD.FiltroFecha(cmd, "hora", elemento.Fil_hora, elemento.Fil_hora_modo, elemento.vFil_hora, elemento.vFil_hora2);
            return FoliosBD.ConsultaDS(cmd, iden);
        }
        #endregion

        #region Histórico de Cambios de Divisas
        /// <summary>
        /// Canjes de divisas que pasen el filtro (vFil_id_mone la de origen y vFil_id_mone2 la de
        /// destino; 0 cualquiera); con reporte, la tabla 1 da los totales por par de monedas.
        /// </summary>
        public static DataSet GetHistoricoCanjesDivisas(HISTCDFiltro elemento, bool reporte, Identidad iden)
        {
            // Deleted exchanges are always excluded. With Fil_id_mone set, 0 on either side means
            // any: origin 2 with destination 0 keeps every exchange out of currency 2. The name
            // filter is a contains match on huesped.
            string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
            string donde = "v.eliminado = 0 AND (@Fil_numero = 0 OR v.numero = @vFil_numero) AND (@Fil_nombre = 0 OR v.huesped LIKE @vFil_nombre) " +
                           " AND (@Fil_id_habi = 0 OR v.id_habi = @vFil_id_habi) " +
                           " AND (@Fil_id_mone = 0 OR ((@vFil_id_mone = 0 OR v.id_mone_ori = @vFil_id_mone) AND (@vFil_id_mone2 = 0 OR v.id_mone_des = @vFil_id_mone2))) " +
                           " AND (@Fil_hora = 0 OR (v.fecha >= @d_hora AND v.fecha < @h_hora)) ";
            string sql = "SELECT v.id_cdiv, v.numero, v.fecha, v.id_face, v.id_habi, v.habitacion, v.huesped, v.pasaporte, v.id_mone_ori, COALESCE(mo.cod_mone, '') AS cod_mone_ori, " +
                         " v.id_mone_des, COALESCE(md.cod_mone, '') AS cod_mone_des, v.importe, v.tasa_ori, v.tasa_des, v.comision, v.importe_des, v.id_oper, COALESCE(o.nombre, '') AS operador " +
                         "FROM HOTECDIV v LEFT JOIN SICLAMON mo ON mo.id_mone = v.id_mone_ori LEFT JOIN SICLAMON md ON md.id_mone = v.id_mone_des " +
                         " LEFT JOIN " + man + "[Operador] o ON o.id_oper = v.id_oper WHERE " + donde + "ORDER BY v.numero";
            // One totals row per pair of origin and destination currencies, with both the amount
            // given and the amount received.
            if (reporte)
                sql += "; SELECT v.id_mone_ori, COALESCE(mo.cod_mone, '') AS cod_mone_ori, v.id_mone_des, COALESCE(md.cod_mone, '') AS cod_mone_des, COUNT(*) AS canjes, " +
                       " SUM(v.importe) AS importe, SUM(v.importe_des) AS importe_des " +
                       "FROM HOTECDIV v LEFT JOIN SICLAMON mo ON mo.id_mone = v.id_mone_ori LEFT JOIN SICLAMON md ON md.id_mone = v.id_mone_des WHERE " + donde +
                       "GROUP BY v.id_mone_ori, mo.cod_mone, v.id_mone_des, md.cod_mone ORDER BY mo.cod_mone, md.cod_mone";
            SqlCommand cmd = new SqlCommand(sql);
            cmd.Parameters.Add("@Fil_numero", SqlDbType.Bit).Value = elemento.Fil_numero;
            cmd.Parameters.Add("@vFil_numero", SqlDbType.Int).Value = elemento.vFil_numero;
            cmd.Parameters.Add("@Fil_nombre", SqlDbType.Bit).Value = elemento.Fil_nombre;
            cmd.Parameters.Add("@vFil_nombre", SqlDbType.VarChar, 62).Value = "%" + (elemento.vFil_nombre ?? "").Trim() + "%";
            cmd.Parameters.Add("@Fil_id_habi", SqlDbType.Bit).Value = elemento.Fil_id_habi;
            cmd.Parameters.Add("@vFil_id_habi", SqlDbType.Int).Value = elemento.vFil_id_habi;
            cmd.Parameters.Add("@Fil_id_mone", SqlDbType.Bit).Value = elemento.Fil_id_mone;
            cmd.Parameters.Add("@vFil_id_mone", SqlDbType.Int).Value = elemento.vFil_id_mone;
            cmd.Parameters.Add("@vFil_id_mone2", SqlDbType.Int).Value = elemento.vFil_id_mone2;
            FoliosBD.FiltroFecha(cmd, "hora", elemento.Fil_hora, elemento.Fil_hora_modo, elemento.vFil_hora, elemento.vFil_hora2);
            return FoliosBD.ConsultaDS(cmd, iden);
        }
        #endregion

        /// <summary>
        /// Piezas comunes de los folios.
        /// </summary>
        private static class FoliosBD
        {
            /// <summary>
            /// Escritura con la forma de siempre: permiso de la opción (sin él, -2147483647 y nada
            /// escrito), una conexión, una transacción que incluye la hoja de registro, rollback si algo
            /// falla.
            /// </summary>
            internal static int Escribir(int opcion, Identidad iden, Func<SqlConnection, SqlTransaction, int> trabajo)
            {
                try
                {
                    // Only a result of 1 lets the work run.
                    int Release = Seguridad.VerficarPermiso(iden.U, opcion);
                    // ret starts as the sentinel, so a refused permission returns it without
                    // opening a connection, and callers pass it on as their own result.
                    int ret = -2147483647;
                    if (Release == 1)
                    {
                        SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        MainLink.Open();
                        SqlTransaction trans = MainLink.BeginTransaction();
                        try
                        {
                            // The lambda gets the open connection and its transaction, and must
                            // attach the transaction to every command it runs; the FoliosBD
                            // helpers do so. A lambda that returns early, with 0 for example,
                            // still leads to a commit.
                            ret = trabajo(MainLink, trans);
                            trans.Commit();
                            MainLink.Close();
                        }
                        catch
                        {
                            // Any exception from the work, including one from the log call, rolls
                            // everything back and is rethrown to the caller.
                            trans.Rollback();
                            MainLink.Close();
                            throw;
                        }
                    }
                    return ret;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Each call opens its own connection for a single read, with no transaction, and sets
            /// it on the command. Fill reads only the first result set into the table.
            /// </summary>
            internal static DataTable Consulta(SqlCommand cmd, Identidad iden)
            {
                try
                {
                    DataTable t = new DataTable();
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    cmd.Connection = MainLink;
                    MainLink.Open();
                    da.Fill(t);
                    MainLink.Close();
                    return t;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Like Consulta, but fills every result set into the DataSet in order, which the
            /// multi-table methods rely on for their table positions.
            /// </summary>
            internal static DataSet ConsultaDS(SqlCommand cmd, Identidad iden)
            {
                try
                {
                    DataSet ds = new DataSet();
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    cmd.Connection = MainLink;
                    MainLink.Open();
                    da.Fill(ds);
                    MainLink.Close();
                    return ds;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Runs on the caller's connection. The command's Transaction must be set, because
            /// SqlClient rejects a command on a connection that has a pending local transaction
            /// unless the command is enlisted in it.
            /// </summary>
            internal static DataTable Tabla(SqlCommand cmd, SqlConnection MainLink, SqlTransaction trans)
            {
                DataTable t = new DataTable();
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(t);
                return t;
            }

            /// <summary>
            /// El Id de la primera fila que devuelve el comando.
            /// </summary>
            internal static int Id(SqlCommand cmd, SqlConnection MainLink, SqlTransaction trans)
            {
                // Every command passed here ends with a SELECT that returns a column named Id,
                // either SCOPE_IDENTITY() or the id that was updated. The value is parsed from its
                // string form, so a numeric identity of 57 becomes 57.
                return int.Parse(Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());
            }

            /// <summary>
            /// A command with one int parameter, used by the many single-id queries.
            /// </summary>
            internal static SqlCommand Comando(string sql, string parametro, int valor)
            {
                SqlCommand cmd = new SqlCommand(sql);
                cmd.Parameters.Add(parametro, SqlDbType.Int).Value = valor;
                return cmd;
            }

            /// <summary>
            /// Los enteros de una lista separada por comas como parámetros (prefijo0, prefijo1...)
            /// del comando; devuelve sus nombres separados por comas, o "" si no hay ninguno.
            /// </summary>
            internal static string Lista(string valores, string prefijo, SqlCommand cmd)
            {
                // Splits on commas and semicolons, skips blank entries and numbers the parameters
                // by how many were added: "5, 7;9" adds @l0 = 5, @l1 = 7 and @l2 = 9 and returns
                // "@l0, @l1, @l2". A non-numeric entry makes int.Parse throw, which inside
                // Escribir rolls back the work.
                List<string> nombres = new List<string>();
                foreach (string v in (valores ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (v.Trim() == "")
                        continue;
                    string nombre = prefijo + nombres.Count;
                    cmd.Parameters.Add(nombre, SqlDbType.Int).Value = int.Parse(v.Trim());
                    nombres.Add(nombre);
                }
                return string.Join(", ", nombres);
            }

            /// <summary>
            /// Filtro de fechas @Fil_nombre con sus límites @d_nombre (incluido) y @h_nombre
            /// (excluido). modo 0: ese día; 1: desde ese día; 2: hasta ese día; otro: entre f1 y f2.
            /// </summary>
            internal static void FiltroFecha(SqlCommand cmd, string nombre, bool activo, int modo, DateTime f1, DateTime f2)
            {
                // The starting bounds serve the "between" mode: from the start of f1's day to the
                // midnight after f2. Mode 0 on day D gives D up to D + 1. Mode 1 moves the upper
                // bound to the last day SQL Server's datetime can hold, and mode 2 moves the lower
                // bound to the first such day.
                DateTime desde = f1.Date, hasta = f2.Date.AddDays(1);
                switch (modo)
                {
                    case 0: hasta = f1.Date.AddDays(1); break;
                    case 1: hasta = new DateTime(9999, 12, 31); break;
                    case 2: desde = new DateTime(1753, 1, 1); hasta = f1.Date.AddDays(1); break;
                }
                // All three parameters are added even when the filter is off, because the SQL
                // names them unconditionally.
                cmd.Parameters.Add("@Fil_" + nombre, SqlDbType.Bit).Value = activo;
                cmd.Parameters.Add("@d_" + nombre, SqlDbType.DateTime).Value = desde;
                cmd.Parameters.Add("@h_" + nombre, SqlDbType.DateTime).Value = hasta;
            }

            /// <summary>
            /// El mismo filtro sobre la columna, sólo cuando está activo: añade sus parámetros y
            /// devuelve la condición " AND columna >= @d_nombre AND columna < @h_nombre" ("" si no).
            /// </summary>
            internal static string FiltroFecha(SqlCommand cmd, string columna, string nombre, bool activo, int modo, DateTime f1, DateTime f2)
            {
                // Unlike the overload above, nothing is added when the filter is off, so the
                // returned condition and its parameters always come together.
                if (!activo)
                    return "";
                FiltroFecha(cmd, nombre, true, modo, f1, f2);
                return " AND " + columna + " >= @d_" + nombre + " AND " + columna + " < @h_" + nombre;
            }

            /// <summary>
            /// Aumenta en uno el consecutivo de HOTETABL y devuelve el nuevo valor.
            /// </summary>
            internal static int Consecutivo(string columna, SqlConnection MainLink, SqlTransaction trans)
            {
                // The column name is spliced into the SQL, and the calls here pass fixed counter
                // names. The UPDATE raises the counter on every HOTETABL row and the SELECT reads
                // it back. Since both run in the caller's transaction, a rollback returns the
                // counter to its old value.
                SqlCommand cmd = new SqlCommand("UPDATE HOTETABL SET " + columna + " = " + columna + " + 1; SELECT TOP 1 " + columna + " AS n FROM HOTETABL");
                return int.Parse(Tabla(cmd, MainLink, trans).Rows[0]["n"].ToString());
            }

            /// <summary>
            /// Tasa de la moneda; 1 si no existe.
            /// </summary>
            internal static double Tasa(int id_mone, SqlConnection MainLink, SqlTransaction trans)
            {
                // COALESCE gives 1 when the currency is missing or its rate is NULL, and the check
                // below turns a stored 0 into 1, so callers can divide by the result.
                SqlCommand cmd = Comando("SELECT COALESCE((SELECT tasa FROM SICLAMON WHERE id_mone = @id), 1) AS tasa", "@id", id_mone);
                double tasa = double.Parse(Tabla(cmd, MainLink, trans).Rows[0]["tasa"].ToString());
                return tasa == 0 ? 1 : tasa;
            }

            /// <summary>
            /// El importe en la moneda id_mone pasado a la moneda del folio id_fact.
            /// </summary>
            internal static double Convertir(double importe, int id_mone, int id_fact, SqlConnection MainLink, SqlTransaction trans)
            {
                // Reads the folio's currency. A currency of 0, or the folio's own, leaves the
                // amount unconverted, though still rounded to two decimals. Otherwise the amount
                // goes through both rates: 100 in a currency at 1.2 into a folio at 1.5 gives 100
                // × 1.2 / 1.5 = 80.00.
                DataTable t = Tabla(Comando("SELECT id_mone FROM HOTEFACT WHERE id_fact = @id", "@id", id_fact), MainLink, trans);
                int id_mone_folio = int.Parse(t.Rows[0]["id_mone"].ToString());
                if (id_mone == 0 || id_mone == id_mone_folio)
                    return Math.Round(importe, 2);
                return Math.Round(importe * Tasa(id_mone, MainLink, trans) / Tasa(id_mone_folio, MainLink, trans), 2);
            }

            /// <summary>
            /// El folio orden de la estancia (o, con folio_ext, del folio externo) id_face; si no
            /// existe se crea con la moneda del dueño (la del tipo del folio externo o la de la
            /// estancia), o id_mone, o la de HOTETABL, y el siguiente consec_cheque.
            /// </summary>
            internal static int ObtenerFolio(int id_face, int orden, bool folio_ext, int id_mone, SqlConnection MainLink, SqlTransaction trans)
            {
                // Returns the lowest live id_fact for that owner, kind and order number, so
                // duplicates resolve to the oldest folio.
                SqlCommand cmd = new SqlCommand("SELECT id_fact AS Id FROM HOTEFACT WHERE id_face = @id_face AND folio_ext = @folio_ext AND orden_fact = @orden AND eliminado = 0 ORDER BY id_fact");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = folio_ext;
                cmd.Parameters.Add("@orden", SqlDbType.Int).Value = orden;
                DataTable t = Tabla(cmd, MainLink, trans);
                if (t.Rows.Count > 0)
                    return int.Parse(t.Rows[0]["Id"].ToString());

                // A new folio draws the next consec_cheque before it is inserted.
                int cheque = Consecutivo("consec_cheque", MainLink, trans);
                // Currency priority: the owner's currency (that of the external folio's type, or
                // the stay's), then @id_mone, then the first one in HOTETABL. NULLIF turns a 0 at
                // each step into NULL, so COALESCE moves on to the next. External folios also take
                // their holder's id_cardex; stays get 0. The INSERT ... SELECT has no FROM, so it
                // always inserts exactly one row.
                cmd = new SqlCommand("INSERT INTO HOTEFACT (id_face, folio_ext, orden_fact, id_mone, id_cardex, nro_cheque) " +
                                     "SELECT @id_face, @folio_ext, @orden, COALESCE(NULLIF(CASE WHEN @folio_ext = 1 " +
                                     "  THEN (SELECT tp.id_mone FROM HOTETARJ x JOIN HOTETIPO tp ON tp.id_tipo = x.id_tipo WHERE x.id_tarj = @id_face) " +
                                     "  ELSE (SELECT e.id_mone FROM HOTEFACE e WHERE e.id_face = @id_face) END, 0), NULLIF(@id_mone, 0), (SELECT TOP 1 id_mone FROM HOTETABL)), " +
                                     " CASE WHEN @folio_ext = 1 THEN COALESCE((SELECT x.id_cardex FROM HOTETARJ x WHERE x.id_tarj = @id_face), 0) ELSE 0 END, @cheque; " +
                                     "SELECT SCOPE_IDENTITY() AS Id");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = folio_ext;
                cmd.Parameters.Add("@orden", SqlDbType.Int).Value = orden;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                cmd.Parameters.Add("@cheque", SqlDbType.Int).Value = cheque;
                return Id(cmd, MainLink, trans);
            }

            /// <summary>
            /// Nueva línea manual del folio, en su moneda y a su tasa, en la fecha hotelera en curso.
            /// </summary>
            internal static int InsertarLinea(int id_fact, int id_pre0, int id_tcob, double importe, string motivo, int corrige_a, bool DepAdelTarj, int id_oper, SqlConnection MainLink, SqlTransaction trans)
            {
                // Manual lines take their concept only from the price and have no fixed hotel
                // date, so the current one is used.
                return InsertarLinea(id_fact, id_pre0, 0, id_tcob, importe, motivo, corrige_a, DepAdelTarj, true, null, id_oper, MainLink, trans);
            }

            /// <summary>
            /// Nueva línea del folio, en su moneda y a su tasa. id_con0 es el del precio id_pre0 o, sin
            /// él, el dado; sin fecha_hotelera, la fecha hotelera en curso.
            /// </summary>
            internal static int InsertarLinea(int id_fact, int id_pre0, int id_con0, int id_tcob, double importe, string motivo, int corrige_a, bool DepAdelTarj,
                                              bool manual, DateTime? fecha_hotelera, int id_oper, SqlConnection MainLink, SqlTransaction trans)
            {
                // The INSERT reads the folio row, so the line takes the folio's currency and its
                // current SICLAMON rate (1 if missing) at insert time, and nothing is inserted
                // when id_fact does not exist. The price's id_con0 takes precedence over the
                // argument, fecha_cargo is the server time, and the terminal is SqlTerminal, or 0
                // when none exists.
                SqlCommand cmd = new SqlCommand("INSERT INTO HOTELINE (id_fact, id_pre0, id_con0, id_tcob, id_mone, importe, tasa, fecha_cargo, fecha_hotelera, manual, id_oper, id_terminal, corrige_a, motivo, DepAdelTarj) " +
                                                "SELECT f.id_fact, @id_pre0, COALESCE((SELECT p.id_con0 FROM HOTEPRE0 p WHERE p.id_pre0 = @id_pre0), @id_con0), @id_tcob, f.id_mone, @importe, " +
                                                " COALESCE((SELECT m.tasa FROM SICLAMON m WHERE m.id_mone = f.id_mone), 1), GETDATE(), COALESCE(@fecha_hotelera, " + FechaHotelera + "), @manual, @id_oper, " +
                                                " COALESCE(" + SqlTerminal + ", 0), @corrige_a, @motivo, @DepAdelTarj " +
                                                "FROM HOTEFACT f WHERE f.id_fact = @id_fact; SELECT SCOPE_IDENTITY() AS Id");
                cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
                cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = id_pre0;
                cmd.Parameters.Add("@id_con0", SqlDbType.Int).Value = id_con0;
                cmd.Parameters.Add("@id_tcob", SqlDbType.Int).Value = id_tcob;
                cmd.Parameters.Add("@importe", SqlDbType.Money).Value = importe;
                // A missing hotel date is sent as DBNull, so the COALESCE in the SQL falls back to
                // the current hotel date.
                cmd.Parameters.Add("@fecha_hotelera", SqlDbType.DateTime).Value = fecha_hotelera.HasValue ? (object)fecha_hotelera.Value : DBNull.Value;
                cmd.Parameters.Add("@manual", SqlDbType.Bit).Value = manual;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = id_oper;
                cmd.Parameters.Add("@corrige_a", SqlDbType.Int).Value = corrige_a;
                cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = motivo ?? "";
                cmd.Parameters.Add("@DepAdelTarj", SqlDbType.Bit).Value = DepAdelTarj;
                return Id(cmd, MainLink, trans);
            }

            /// <summary>
            /// La fecha hotelera en curso.
            /// </summary>
            internal const string FechaHotelera = "(SELECT TOP 1 fecha_hotelera FROM HOTETABL)";

            /// <summary>
            /// El día de la fecha hotelera en curso, sin la hora.
            /// </summary>
            internal const string DiaHotelero = "CAST(" + FechaHotelera + " AS DATE)";

            /// <summary>
            /// La estancia e está en la casa: viva y sin salida.
            /// </summary>
            internal const string EnCasa = " e.eliminado = 0 AND e.check_out = 0 ";

            /// <summary>
            /// Los huéspedes vivos de la estancia e, el primero (el de menor id_facn) delante: tras
            /// "(SELECT TOP 1 n.columna" y cerrado el paréntesis, esa columna del primer huésped.
            /// </summary>
            internal const string HuespedesEstancia = " FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0 ORDER BY n.id_facn";

            /// <summary>
            /// El nombre del primer huésped de la estancia e, o '' si no tiene.
            /// </summary>
            internal const string PrimerHuesped = "COALESCE((SELECT TOP 1 n.nombre" + HuespedesEstancia + "), '')";

            /// <summary>
            /// La terminal de las líneas y cargos: la de menor id_terminal (NULL si no hay ninguna).
            /// </summary>
            internal static string SqlTerminal
            {
                // The text is rebuilt on each read, so it follows the configured database name at
                // that moment.
                get { return "(SELECT TOP 1 id_terminal FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Terminales] ORDER BY id_terminal ASC)"; }
            }

            /// <summary>
            /// Añade a los cobros del folio, una sola vez, los prepagos asignados a su estancia (3) o
            /// folio externo (4) que siguen sin aplicar, pasados a la moneda del folio.
            /// </summary>
            internal static void IncluirPrepagos(int id_fact, SqlConnection MainLink, SqlTransaction trans)
            {
                // Prepayments are matched by the folio owner's id and the mode that fits its kind
                // (4 external, 3 stay), so any folio of the same stay can pick them up, while the
                // NOT EXISTS over live payment rows keeps a prepayment on one folio at a time.
                // entregado keeps the prepayment's own amount and tasa_monpag its rate, while
                // aplicado is in the folio currency: 100 at rate 1.1 into a folio at rate 1 gives
                // 110.00.
                SqlCommand cmd = Comando("INSERT INTO HOTEFCOB (id_fact, folio_ext, id_dega, tarj_cred, entregado, aplicado, tasa_monpag) " +
                                         "SELECT f.id_fact, f.folio_ext, d.id_dega, d.tarj_cred, d.importe, CASE WHEN d.id_mone = f.id_mone THEN d.importe ELSE ROUND(d.importe * d.tasa / COALESCE(m.tasa, 1), 2) END, d.tasa " +
                                         "FROM HOTEFACT f JOIN HOTEDEGA d ON d.id_refer = f.id_face AND d.asignada_a = CASE WHEN f.folio_ext = 1 THEN 4 ELSE 3 END " +
                                         " LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone " +
                                         "WHERE f.id_fact = @id AND d.eliminado = 0 AND d.id_hfac = 0 " +
                                         " AND NOT EXISTS (SELECT 1 FROM HOTEFCOB x WHERE x.id_dega = d.id_dega AND x.eliminado = 0)", "@id", id_fact);
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
            }

            /// <summary>
            /// Pasa a un folio cerrado (HOTEHFAC) las líneas abiertas del folio anteriores a "hasta" y
            /// sus cobros pendientes (aplicando sus prepagos). Devuelve la fila del folio cerrado.
            /// </summary>
            internal static DataRow CerrarFolio(int id_fact, bool folio_ext, bool factura, DateTime hasta, int id_oper, SqlConnection MainLink, SqlTransaction trans)
            {
                // Exactly one of the two counters is drawn; the other number stays 0.
                int nro_factura = factura ? Consecutivo("consec_fact", MainLink, trans) : 0;
                int nro_recibo = factura ? 0 : Consecutivo("consec_no_factura", MainLink, trans);
                // nro_folio is the highest existing number plus one, computed inside the INSERT
                // rather than from HOTETABL. The total adds the live open lines dated before the
                // cut-off, or 0 if there are none. The name is the external holder's or the cardex
                // name. The folio must carry the given folio_ext, and the trailing SELECT returns
                // the new row.
                SqlCommand cmd = new SqlCommand(
                    "INSERT INTO HOTEHFAC (nro_folio, factura, nro_factura, nro_recibo, id_fact, id_face, folio_ext, empresa, habitacion, nombre, id_cardex, id_mone, tasa, total, fecha, fecha_hotelera, id_oper) " +
                    "SELECT COALESCE((SELECT MAX(n.nro_folio) FROM HOTEHFAC n), 0) + 1, @factura, @nro_factura, @nro_recibo, f.id_fact, f.id_face, f.folio_ext, f.Empresa, " +
                    " COALESCE(hb.habitacion, ''), COALESCE(x.nombre_titular, k.nombre, ''), f.id_cardex, f.id_mone, COALESCE(m.tasa, 1), " +
                    " COALESCE((SELECT SUM(l.importe) FROM HOTELINE l WHERE l.id_fact = f.id_fact AND l.id_hfac = 0 AND l.eliminado = 0 AND l.fecha_hotelera < @hasta), 0), " +
                    " GETDATE(), " + FechaHotelera + ", @id_oper " +
                    "FROM HOTEFACT f LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone LEFT JOIN HOTEFACE e ON f.folio_ext = 0 AND e.id_face = f.id_face " +
                    " LEFT JOIN HOTEHABI hb ON hb.id_habi = e.id_habi LEFT JOIN HOTETARJ x ON f.folio_ext = 1 AND x.id_tarj = f.id_face " +
                    " LEFT JOIN HOTECARDEX k ON k.id_cardex = f.id_cardex WHERE f.id_fact = @id_fact AND f.folio_ext = @folio_ext; " +
                    "SELECT id_hfac, nro_folio, nro_factura, nro_recibo, total FROM HOTEHFAC WHERE id_hfac = SCOPE_IDENTITY() AND id_fact = @id_fact");
                cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
                cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = folio_ext;
                cmd.Parameters.Add("@factura", SqlDbType.Bit).Value = factura;
                cmd.Parameters.Add("@nro_factura", SqlDbType.Int).Value = nro_factura;
                cmd.Parameters.Add("@nro_recibo", SqlDbType.Int).Value = nro_recibo;
                cmd.Parameters.Add("@hasta", SqlDbType.DateTime).Value = hasta;
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = id_oper;
                // Row 0 is the new closed folio; its id_hfac drives the second batch, and the row
                // itself is what callers read numbers and the total from.
                DataRow dr = Tabla(cmd, MainLink, trans).Rows[0];

                // The order is required. Lines before the cut-off are stamped with the new
                // id_hfac, live pending payments are copied to HOTEHFCO, and the prepayments they
                // reference are marked applied. Only then are all pending payment rows of the
                // folio deleted, since the HOTEDEGA update reads them. Using the same cut-off as
                // the total makes the stamped lines match what was summed.
                cmd = new SqlCommand(
                    "UPDATE HOTELINE SET id_hfac = @id_hfac WHERE id_fact = @id_fact AND id_hfac = 0 AND eliminado = 0 AND fecha_hotelera < @hasta; " +
                    "INSERT INTO HOTEHFCO (id_hfac, id_cuenta, id_tcob, id_dega, tarj_cred, mes, ano, entregado, propina, comision, aplicado, vuelto, tasa_monpag) " +
                    "SELECT @id_hfac, id_cuenta, id_tcob, id_dega, tarj_cred, mes, ano, entregado, propina, comision, aplicado, vuelto, tasa_monpag " +
                    "FROM HOTEFCOB WHERE id_fact = @id_fact AND eliminado = 0 ORDER BY id_fcob; " +
                    "UPDATE HOTEDEGA SET id_hfac = @id_hfac WHERE id_dega IN (SELECT c.id_dega FROM HOTEFCOB c WHERE c.id_fact = @id_fact AND c.eliminado = 0 AND c.id_dega <> 0); " +
                    "DELETE FROM HOTEFCOB WHERE id_fact = @id_fact");
                cmd.Parameters.Add("@id_hfac", SqlDbType.Int).Value = int.Parse(dr["id_hfac"].ToString());
                cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
                cmd.Parameters.Add("@hasta", SqlDbType.DateTime).Value = hasta;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                return dr;
            }

            /// <summary>
            /// Conteo del operador en la moneda y la fecha hotelera en curso (GetOFLiquidacionCajero).
            /// </summary>
            internal static SqlCommand ComandoConteo(int id_mone, Identidad iden)
            {
                // total is the denomination times the quantity (20 × 5 = 100), with the largest
                // denominations first. Only live rows of the calling operator on the current hotel
                // date are counted.
                SqlCommand cmd = new SqlCommand("SELECT l.id_lica, l.id_oper, l.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, l.billete, l.cantidad, l.billete * l.cantidad AS total, l.eliminado " +
                                                "FROM HOTELICA l LEFT JOIN SICLAMON m ON m.id_mone = l.id_mone " +
                                                "WHERE l.id_oper = @id_oper AND l.id_mone = @id_mone AND l.eliminado = 0 AND l.fecha_hotelera = " + FechaHotelera + " " +
                                                "ORDER BY l.billete DESC");
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                return cmd;
            }

            internal static SqlCommand ComandoFoliosExternos(FolioExterno elemento, FolioExternoFiltro p1, bool Eliminado)
            {
                // The balance comes from SaldoFolioExterno over all folios of the external folio.
                // The LEFT JOIN keeps folios whose type is missing, shown with code 0 and
                // cuenta_casa 0.
                SqlCommand cmd = new SqlCommand(
                    "SELECT x.id_tarj, x.id_dega, x.id_cardex, x.id_dcto, x.id_cuenta, x.id_tipo, x.nombre_titular, x.fecha_vencim, x.fecha_emision, x.limite_cred, " +
                    " x.num_tarj, x.factura, x.eliminado, x.nro_cheque, x.credito, COALESCE(t.cod_tipo, 0) AS cod_tipo, COALESCE(t.desc_tipo, '') AS desc_tipo, " +
                    " COALESCE(t.cuenta_casa, 0) AS cuenta_casa, " + SaldoFolioExterno + " AS total " +
                    "FROM HOTETARJ x LEFT JOIN HOTETIPO t ON t.id_tipo = x.id_tipo " +
                    "WHERE (@id_tarj = 0 OR x.id_tarj = @id_tarj) AND (@Eliminado = 1 OR x.eliminado = 0) " +
                    " AND (@Fil_id_tipo = 0 OR x.id_tipo = @vFil_id_tipo) AND (@Fil_nombre_titular = 0 OR x.nombre_titular LIKE @vFil_nombre_titular) " +
                    " AND (@Fil_num_tarj = 0 OR x.num_tarj = @vFil_num_tarj) AND (@Fil_fecha_vencim = 0 OR (x.fecha_vencim >= @d_fecha_vencim AND x.fecha_vencim < @h_fecha_vencim)) " +
                    "ORDER BY x.num_tarj");
                cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = elemento.id_tarj;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                cmd.Parameters.Add("@Fil_id_tipo", SqlDbType.Bit).Value = p1.Fil_id_tipo;
                cmd.Parameters.Add("@vFil_id_tipo", SqlDbType.Int).Value = p1.vFil_id_tipo;
                cmd.Parameters.Add("@Fil_nombre_titular", SqlDbType.Bit).Value = p1.Fil_nombre_titular;
                cmd.Parameters.Add("@vFil_nombre_titular", SqlDbType.VarChar, 62).Value = "%" + (p1.vFil_nombre_titular ?? "").Trim() + "%";
                cmd.Parameters.Add("@Fil_num_tarj", SqlDbType.Bit).Value = p1.Fil_num_tarj;
                cmd.Parameters.Add("@vFil_num_tarj", SqlDbType.Int).Value = p1.vFil_num_tarj;
                FiltroFecha(cmd, "fecha_vencim", p1.Fil_fecha_vencim, p1.Fil_fecha_vencim_modo, p1.vFil_fecha_vencim, p1.vFil_fecha_vencim2);
                return cmd;
            }

            /// <summary>
            /// Saldo abierto de todos los folios del folio externo x.
            /// </summary>
            internal const string SaldoFolioExterno =
                "COALESCE((SELECT SUM(l.importe) FROM HOTELINE l JOIN HOTEFACT f ON f.id_fact = l.id_fact " +
                "WHERE f.folio_ext = 1 AND f.id_face = x.id_tarj AND l.id_hfac = 0 AND l.eliminado = 0), 0)";

            /// <summary>
            /// Cuentas casa vivas (todas con @id_tarj 0); tarjeta y nombre para los combos.
            /// </summary>
            internal const string SelectCuentaCasa =
                "SELECT x.id_tarj, x.num_tarj AS tarjeta, x.nombre_titular AS nombre, x.nombre_titular, x.id_tipo, t.cod_tipo, t.desc_tipo, " +
                " x.fecha_emision, x.fecha_vencim, x.limite_cred, x.credito, t.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, " + SaldoFolioExterno + " AS total " +
                "FROM HOTETARJ x JOIN HOTETIPO t ON t.id_tipo = x.id_tipo AND t.cuenta_casa = 1 LEFT JOIN SICLAMON m ON m.id_mone = t.id_mone " +
                "WHERE x.eliminado = 0 AND (@id_tarj = 0 OR x.id_tarj = @id_tarj) ";

            /// <summary>
            /// Prepagos con su moneda, enlace, operador y a qué están asignados (RE, RL, CI o FE y el
            /// id); para completar con WHERE.
            /// </summary>
            internal static string SelectPrepagos
            {
                get
                {
                    // asignado labels the assignment kind with a two-letter tag followed by the
                    // element id, and is empty when unassigned. The text ends with a space so the
                    // caller's WHERE can follow directly.
                    return "SELECT d.id_dega, d.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, d.tasa, d.nombre_depo, d.importe, d.entregado, d.comision, d.tarj_cred, " +
                           " d.documento_ext, d.fecha_asignacion, d.Fecha_recepcion, d.fecha_caducidad, d.nro_dega, d.id_endg, COALESCE(e.cod_endg, '') AS cod_endg, d.id_cont, " +
                           " d.doc_pa, d.operador, d.terminal, d.tasa_mb_co, d.id_dato, d.asignada_a, d.id_refer, d.referencia, d.fecha_exp_tarj, d.id_hfac, d.fecha_anulacion, " +
                           " d.eliminado, COALESCE(o.nombre, '') AS oper_nombre, " +
                           " CASE d.asignada_a WHEN 1 THEN CONCAT('RE ', d.id_refer) WHEN 2 THEN CONCAT('RL ', d.id_refer) WHEN 3 THEN CONCAT('CI ', d.id_refer) " +
                           "  WHEN 4 THEN CONCAT('FE ', d.id_refer) ELSE '' END AS asignado " +
                           "FROM HOTEDEGA d LEFT JOIN SICLAMON m ON m.id_mone = d.id_mone LEFT JOIN HOTEENDG e ON e.id_endg = d.id_endg " +
                           " LEFT JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Operador] o ON o.id_oper = d.operador ";
                }
            }

            internal static SqlCommand ComandoPrepagos(int modo, Prepago elemento, PrepagoFiltro p2, bool Eliminado)
            {
                // Each Fil_ flag set to 0 disables its test. With no_tari set to 1 the filter
                // keeps prepayments without id_cont, and with 0 those that have one; asignado set
                // to 1 keeps assigned ones and 0 keeps unassigned ones. The name and document
                // filters are contains matches, built below.
                SqlCommand cmd = new SqlCommand(SelectPrepagos +
                    "WHERE (@id_dega = 0 OR d.id_dega = @id_dega) AND (@id_cont = 0 OR d.id_cont = @id_cont) AND (@Eliminado = 1 OR d.eliminado = 0) " +
                    " AND (@modo <> 1 OR (d.id_hfac = 0 AND d.asignada_a = 0)) " +
                    " AND (@Fil_id_endg = 0 OR d.id_endg = @vFil_id_endg) AND (@Fil_nombre_depo = 0 OR d.nombre_depo LIKE @vFil_nombre_depo) " +
                    " AND (@Fil_id_mone = 0 OR d.id_mone = @vFil_id_mone) AND (@Fil_documento_ext = 0 OR d.documento_ext LIKE @vFil_documento_ext) " +
                    " AND (@Fil_fecha_recepcion = 0 OR (d.Fecha_recepcion >= @d_fecha_recepcion AND d.Fecha_recepcion < @h_fecha_recepcion)) " +
                    " AND (@Fil_fecha_caducidad = 0 OR (d.fecha_caducidad >= @d_fecha_caducidad AND d.fecha_caducidad < @h_fecha_caducidad)) " +
                    " AND (@Fil_no_tari = 0 OR (@vFil_no_tari = 1 AND d.id_cont = 0) OR (@vFil_no_tari = 0 AND d.id_cont <> 0)) " +
                    " AND (@Fil_id_cont = 0 OR d.id_cont = @vFil_id_cont) " +
                    " AND (@Fil_asignado = 0 OR (@vFil_asignado = 1 AND d.asignada_a <> 0) OR (@vFil_asignado = 0 AND d.asignada_a = 0)) " +
                    " AND (@Fil_nro_dega = 0 OR d.nro_dega = @vFil_nro_dega) ORDER BY d.nro_dega");
                cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                cmd.Parameters.Add("@modo", SqlDbType.Int).Value = modo;
                cmd.Parameters.Add("@Fil_id_endg", SqlDbType.Bit).Value = p2.Fil_id_endg;
                cmd.Parameters.Add("@vFil_id_endg", SqlDbType.Int).Value = p2.vFil_id_endg;
                cmd.Parameters.Add("@Fil_nombre_depo", SqlDbType.Bit).Value = p2.Fil_nombre_depo;
                cmd.Parameters.Add("@vFil_nombre_depo", SqlDbType.VarChar, 62).Value = "%" + (p2.vFil_nombre_depo ?? "").Trim() + "%";
                cmd.Parameters.Add("@Fil_id_mone", SqlDbType.Bit).Value = p2.Fil_id_mone;
                cmd.Parameters.Add("@vFil_id_mone", SqlDbType.Int).Value = p2.vFil_id_mone;
                cmd.Parameters.Add("@Fil_documento_ext", SqlDbType.Bit).Value = p2.Fil_documento_ext;
                cmd.Parameters.Add("@vFil_documento_ext", SqlDbType.VarChar, 32).Value = "%" + (p2.vFil_documento_ext ?? "").Trim() + "%";
                FiltroFecha(cmd, "fecha_recepcion", p2.Fil_fecha_recepcion, p2.Fil_fecha_recepcion_modo, p2.vFil_fecha_recepcion, p2.vFil_fecha_recepcion2);
                FiltroFecha(cmd, "fecha_caducidad", p2.Fil_fecha_caducidad, p2.Fil_fecha_caducidad_modo, p2.vFil_fecha_caducidad, p2.vFil_fecha_caducidad2);
                cmd.Parameters.Add("@Fil_no_tari", SqlDbType.Bit).Value = p2.Fil_no_tari;
                cmd.Parameters.Add("@vFil_no_tari", SqlDbType.Bit).Value = p2.vFil_no_tari;
                cmd.Parameters.Add("@Fil_id_cont", SqlDbType.Bit).Value = p2.Fil_id_cont;
                cmd.Parameters.Add("@vFil_id_cont", SqlDbType.Int).Value = p2.vFil_id_cont;
                cmd.Parameters.Add("@Fil_asignado", SqlDbType.Bit).Value = p2.Fil_asignado;
                cmd.Parameters.Add("@vFil_asignado", SqlDbType.Bit).Value = p2.vFil_asignado;
                cmd.Parameters.Add("@Fil_nro_dega", SqlDbType.Bit).Value = p2.Fil_nro_dega;
                cmd.Parameters.Add("@vFil_nro_dega", SqlDbType.Int).Value = p2.vFil_nro_dega;
                return cmd;
            }
        }
    }
}
