/*
 * Checks the web service's two sides. An in-memory HttpServer set up by WebApiConfig.Register
 * routes a GET to ValuesController. Then getDPClientCode looks up a BOID in a local PostgreSQL
 * database named nsdl, which Npgsql seeds first and which the controller reaches through the
 * Ldcommon and Oracle stubs.
 */
using System.Net;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;
using Npgsql;
using WhatsAppMessApi;
using Xunit;

public class ServiceTests
{
    [Fact]
    public async Task ValuesRouteReachesTheController()
    {
        var config = new HttpConfiguration();
        WebApiConfig.Register(config);
        using (var client = new HttpClient(new HttpServer(config)))
        {
            // The query string names the action's three arguments, so the route resolves to
            // getDPClientCode.
            var response = await client.GetAsync("http://localhost/api/values?cClientCode=X&p_FirmNumber=F&lcDPId=D");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // No account library comes with a GET, so getDPClientCode answers with its error form.
            Assert.StartsWith("\"2-", await response.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public void DepositoryLookupReturnsTheClientsBoidOrTheMissingClientMessage()
    {
        using (var connection = new NpgsqlConnection("Host=127.0.0.1;Database=nsdl;Username=ldbo;Password=ldbo"))
        {
            connection.Open();
            // Clearing the table first leaves only these two rows, one for each of the first
            // values 2 and 3, whatever earlier runs inserted.
            new NpgsqlCommand("DELETE FROM tblclmast; INSERT INTO tblclmast VALUES (2, 'CL01', '1201090000000001'), (3, 'CL02', '1201090000000002')", connection).ExecuteNonQuery();
        }
        var controller = new ValuesController();

        // A found client yields its bare BOID, while any miss yields the text that starts with
        // "2-".
        Assert.Equal("1201090000000001", controller.getDPClientCode("CL01", "F", "D", new Ldcommon.ldclasslibrary()));
        // Only firm 2 rows count in the depository database.
        Assert.Equal("2-Client code does not exist in Master^", controller.getDPClientCode("CL02", "F", "D", new Ldcommon.ldclasslibrary()));
        Assert.Equal("2-Client code does not exist in Master^", controller.getDPClientCode("NONE", "F", "D", new Ldcommon.ldclasslibrary()));
    }
}
