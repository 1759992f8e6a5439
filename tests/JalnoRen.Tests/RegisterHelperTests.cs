using System.Threading;
using renledor.Helper;
using Xunit;

namespace JalnoRen.Tests
{
    // RegisterHelper's CodeGot and renledor's Settings are static: tests that use them share this collection.
    [Collection("renledor RegisterHelper")]
    public class RegisterHelperTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public RegisterHelperTests(ServerFixture server)
        {
            _server = server;
        }

        // WMI is not there under Mono: HardwareInfo knows neither id, so both fall back to "abcdefg".
        const string MachineCode = "2350-A073-EFC0-4BA9";

        [Fact]
        public void MachineCodeComesThroughGetTargetString()
        {
            // GetMachineCode must give the same value that GetTargetString gives for this fixed
            // input.
            Assert.Equal(MachineCode, RegisterHelper.GetTargetString("abcdefgabcdedefabcdefg"));
            Assert.Equal(MachineCode, RegisterHelper.GetMachineCode());
        }

        private string RequestRegisterCode(string address)
        {
            renledor.Properties.Settings.Default["renledor_RegisterService_Register"] = address;
            RegisterHelper.RegisterInfo = new RegisterInfo
            {
                CustomerCode = "ABCDEFGHIJ", VerificationCode = "123456", MachineCode = MachineCode,
                CName = "张三", CTelephone = "010-12345678", CEmail = "a@example.com", CQQ = "10000", CSheng = "北京", CShi = "北京"
            };
            string got = null;
            var done = new ManualResetEvent(false);
            // The handler runs on whatever thread raises CodeGot, so the result is handed back
            // through a captured variable and the ManualResetEvent.
            RegisterCodeGot handler = code => { got = code; done.Set(); };
            RegisterHelper.CodeGot += handler;
            try
            {
                RegisterHelper.GetRegisterCode();
                // WaitOne returns false after 30000 ms without a signal, so a lost answer fails
                // the test instead of hanging it.
                Assert.True(done.WaitOne(30000));
            }
            finally
            {
                // Unsubscribing in finally keeps a stale handler from catching the other test's
                // answer on the shared static event.
                RegisterHelper.CodeGot -= handler;
            }
            return got;
        }

        [Fact]
        public void TheStandInRefusesTheSerialRequest()
        {
            string got = RequestRegisterCode(_server.BaseUrl + "Register.asmx");
            Assert.Contains("拒绝", got);
            Assert.Contains(MachineCode, got);
        }

        [Fact]
        public void NoServerAtTheAddressGivesTheNetworkError()
        {
            // renledor's setting points the serial-number service at 127.0.0.1 on a closed port.
            Assert.Equal("网络连接错误!", RequestRegisterCode("http://127.0.0.1:1/Register.asmx"));
        }
    }
}
