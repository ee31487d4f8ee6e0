/*
 * Runs the data-access classes against a real database. Each test empties the tables it touches
 * through Database.Exec and seeds rows with literal SQL. It then opens fresh connections through
 * Database.Connect and checks what the DAO methods return. An empty result comes back as null
 * rather than an empty list, and several asserts rely on that. The last test hands the DAOs a
 * closed connection to see which methods throw and which print the error and return null.
 */
using System;
using System.IO;
using com.bridator.dao;
using com.bridator.dto;

/// <summary>
/// Tests in the "database" collection run one at a time, so these deletes cannot race
/// VerificationTests, which shares the collection and the same tables.
/// </summary>
[Collection("database")]
public class DaoTests
{
    [Fact]
    public void CountryDaoInsertUpdateSearchDelete()
    {
        // Emptying the table first is what makes searchAll return null on the next line.
        Database.Exec("DELETE FROM TRANSACTIONAL.COUNTRY");
        var dao = new CountryDAO(Database.Connect());
        Assert.Null(dao.searchAll());
        var country = new CountryDTO();
        country.setId("CO"); country.setName("Colombia"); country.setState(true);
        Assert.True(dao.insert(country));
        Assert.True(dao.searchById("CO").isState());
        country.setName("Colombia R"); country.setState(false);
        Assert.True(dao.update(country));
        // searchAll returns an untyped java list, so the element needs a cast. get(0) is
        // unambiguous because the table holds exactly one row here.
        CountryDTO found = (CountryDTO)dao.searchAll().get(0);
        Assert.Equal(("CO", "Colombia R", false), (found.getId(), found.getName(), found.isState()));
        Assert.True(dao.delete(country));
        // A second delete of the same id returns false, so delete reports whether a row was
        // removed, not just whether the statement ran.
        Assert.False(dao.delete(country));
        Assert.Null(dao.searchById("CO"));
        dao.close();
    }

    [Fact]
    public void ProductoAndProviderLookups()
    {
        // The VALUES lists are positional and must follow each table's column order. The product's
        // provider id 9 is what links code '7001' to both server rows.
        Database.Exec("DELETE FROM TRANSACTIONAL.PRODUCTO", "DELETE FROM LISTENER.SERVIDORPROVEEDOR", "DELETE FROM LISTENER.SERVIDORPROVEEDORCOMERCIO",
            "INSERT INTO TRANSACTIONAL.PRODUCTO VALUES ('P1', '7001', 'Recarga', 9, 'RC', 5000, 5000.5)",
            "INSERT INTO LISTENER.SERVIDORPROVEEDOR VALUES (1, 9, 'general', 8001, 30, 'org.jpos.iso.channel.PADChannel', NULL, 'u1', 'c1')",
            "INSERT INTO LISTENER.SERVIDORPROVEEDOR VALUES (2, 9, 'comercio', 8002, 40, 'ComercioChannel', NULL, 'u2', 'c2')",
            "INSERT INTO LISTENER.SERVIDORPROVEEDORCOMERCIO VALUES (2, 77)");
        ProductoDTO producto = new ProductoDAO(Database.Connect()).consultar("7001");
        Assert.Equal(("P1", "Recarga", "9", "RC", 5000, 5000.5), (producto.getId(), producto.getDescripcion(), producto.getIdProveedor(), producto.getTipoProducto(), producto.getValor(), producto.getFacial()));
        Assert.Null(new ProductoDAO(Database.Connect()).consultar("9999"));

        var providers = new ProviderDAO(Database.Connect());
        Assert.Equal(("general", 8001, 30), (providers.consultarPorCodigoProducto("7001").getServidor(), providers.consultarPorCodigoProducto("7001").getPuerto(), providers.consultarPorCodigoProducto("7001").getTimeOut()));
        // Commerce 77 has a row in SERVIDORPROVEEDORCOMERCIO pointing at server 2, so the
        // commerce-specific server wins. Commerce 78 has none and gets the general server instead.
        Assert.Equal("comercio", providers.consultarPorCodigoProductoCodigoComercio("7001", 77).getServidor());
        Assert.Equal("general", providers.consultarPorCodigoProductoCodigoComercio("7001", 78).getServidor());
        Assert.Null(providers.consultarPorCodigoProducto("9999"));
    }

    [Fact]
    public void ServerAndFormatterListings()
    {
        Database.Exec("DELETE FROM LISTENER.SERVIDOR", "DELETE FROM LISTENER.PROCESOS");
        Assert.Null(new ServerDAO(Database.Connect()).listar());
        Assert.Null(new FormatterDAO(Database.Connect()).consultar());
        Database.Exec("INSERT INTO LISTENER.SERVIDOR VALUES (3, 'caja', 9100, 1, 'ch', 'pk', 'li', '/tmp/')",
            "INSERT INTO LISTENER.PROCESOS VALUES (3, '200', 'a.Formatter'), (3, '300', 'b.Formatter'), (4, '200', 'c.Formatter')");
        ServerDTO server = (ServerDTO)new ServerDAO(Database.Connect()).listar().get(0);
        Assert.Equal(("3", "caja", 9100, 1, "ch", "pk", "li", "/tmp/"), (server.getId(), server.getDescription(), server.getPort(), server.getTipo(), server.getChannelClass(), server.getPackagerClass(), server.getListenerClass(), server.getLogger()));
        // The map from consultar() is keyed by processing code across all servers. The three
        // seeded rows carry only two distinct codes, so the map holds 2 entries.
        java.util.Map all = new FormatterDAO(Database.Connect()).consultar();
        java.util.Map mine = new FormatterDAO(Database.Connect()).consultar(3);
        Assert.Equal(2, mine.size());
        Assert.Equal("b.Formatter", ((FormatterDTO)mine.get("300")).getFormatterClass());
        Assert.Equal(2, all.size());
        Assert.Equal("b.Formatter", ((FormatterDTO)all.get("300")).getFormatterClass());
        // Server 5 has no rows, and an empty result is returned as null.
        Assert.Null(new FormatterDAO(Database.Connect()).consultar(5));
    }

    [Fact]
    public void DatabaseErrorIsPrinted()
    {
        // The connection is closed before use so that every query on it fails with an
        // SQLException.
        java.sql.Connection closed = Database.Connect();
        closed.close();
        var err = new java.io.ByteArrayOutputStream();
        java.io.PrintStream saved = java.lang.System.err;
        // System.err is swapped for an in-memory stream to capture what the DAO prints. The
        // finally block restores it so later tests write to the real stderr.
        java.lang.System.err = new java.io.PrintStream(err);
        try
        {
            // ServerDAO.listar lets the SQLException propagate, while FormatterDAO.consultar
            // catches it, prints it and returns null.
            Assert.Throws<java.sql.SQLException>(() => new ServerDAO(closed).listar());
            Assert.Null(new FormatterDAO(closed).consultar(3));
        }
        finally { java.lang.System.err = saved; }
        Assert.Contains("java.sql.SQLException", err.toString());
    }
}
