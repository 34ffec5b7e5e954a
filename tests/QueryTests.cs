/*
 * Loads named queries into Query from either of two catalog formats and looks them up by name. The
 * XML form uses CDATA so "<" inside SQL stays literal, and the text form has one "id=name|sql"
 * entry per line, chosen by passing true. An unknown name returns an empty string.
 */
using System.IO;
using Welviza.Driver.Core;
using Xunit;

namespace fael.Tests
{
    public class QueryTests
    {
        [Fact]
        public void Query_LeeCatalogoXml()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<queries><qry name=\"qryA\"><![CDATA[SELECT 1 WHERE a < 2]]></qry><qry name=\"qryB\"><![CDATA[SELECT 2]]></qry></queries>");
            Query q = new Query(path);
            Assert.Equal("SELECT 1 WHERE a < 2", q.GetQuery("qryA"));
            Assert.Equal("SELECT 2", q.GetQuery("qryB"));
            Assert.Equal("", q.GetQuery("qryNoExiste"));
        }

        [Fact]
        public void Query_LeeCatalogoDeTexto()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "id=qryA|SELECT * FROM cliente", "id=cmdB|DELETE FROM cliente" });
            Query q = new Query(path, true);
            Assert.Equal("SELECT * FROM cliente", q.GetQuery("qryA"));
            Assert.Equal("DELETE FROM cliente", q.GetQuery("cmdB"));
            Assert.Equal("", q.GetQuery("qryNoExiste"));
        }
    }
}
