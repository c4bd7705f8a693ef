/*
 * Checks BinaryProtocolSerializer's round trips and text form, ResponseContainer's Match overloads
 * for a held response, an error and a null response, and Result's data and error cases.
 */
using System.Threading.Tasks;
using Sellerix.LoadTest.Base.Networking;
using Sellerix.LoadTest.Base.Protocol;
using Sellerix.Protocol.RequestAndResponse;
using Xunit;

namespace Sellerix.LoadTest.Base.Tests
{
    public class ProtocolTests
    {
        public class Ping : IBaseResponse
        {
            public int Id { get; set; }
            public string Message { get; set; }
            /// <summary>
            /// A public field next to the properties, so the test shows that fields are serialized
            /// as well.
            /// </summary>
            public double Load;
        }

        [Fact]
        public void SerializerRoundTripsADtoInBothFormsAndShowsItsValues()
        {
            var serializer = new BinaryProtocolSerializer();
            var ping = new Ping { Id = 7, Message = "pong", Load = 0.5 };

            // The generic pair and the Type-taking pair of Serialize and Deserialize are both
            // checked to give back equal values.
            Ping generic = serializer.Deserialize<Ping>(serializer.Serialize(ping));
            var typed = (Ping)serializer.Deserialize(serializer.Serialize(ping, typeof(Ping)), typeof(Ping));

            foreach (Ping copy in new[] { generic, typed })
            {
                Assert.Equal((7, "pong", 0.5), (copy.Id, copy.Message, copy.Load));
            }
            Assert.Equal("{\"Id\":7,\"Message\":\"pong\",\"Load\":0.5}", serializer.ToString(ping));
        }

        [Fact]
        public async Task MatchCallsTheBranchOfWhatTheContainerHoldsAndPassesTheState()
        {
            var ping = new Ping { Id = 1 };
            var ok = new ResponseContainer<Ping>(ping);
            var failed = new ResponseContainer<Ping>(new ErrorContainer(404, "missing"));

            Assert.Same(ping, ok.Match(response => response, (code, message) => null));
            Assert.Equal("404 missing", failed.Match(response => "ok", (code, message) => $"{code} {message}"));
            // A null response takes the error branch, with code 0.
            Assert.Equal("0 The response is null.", new ResponseContainer<Ping>((Ping)null).Match(
                response => "ok", (code, message) => $"{code} {message}"));
            // The state overloads hand the given state to whichever branch runs.
            Assert.Equal("1 state", ok.Match("state", (response, state) => $"{response.Id} {state}", (code, message, state) => state));
            // Match also works on a Task of a container; the result is awaited.
            Assert.Equal("404 state", await Task.FromResult(failed).Match("state",
                (response, state) => "ok", (code, message, state) => $"{code} {state}"));
        }

        [Fact]
        public void ResultCarriesDataOnSuccessAndTheErrorWithItsCodeOtherwise()
        {
            Result<int, string> converted = 5;
            var failed = new Result<int, string>("broken", 500);

            Assert.True(new Result<int, string>(5).TryGetData(out int data) && data == 5);
            Assert.True(converted.TryGetData(out data) && data == 5);
            Assert.False(failed.TryGetData(out data));
            // ErrorCode is a nullable int, and Successful is false for the Result built from an
            // error.
            Assert.Equal(("broken", (int?)500, false), (failed.Error, failed.ErrorCode, failed.Successful));
        }
    }
}
