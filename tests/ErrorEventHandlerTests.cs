/*
 * Checks that a MiniCompiler.ErrorEventHandler combined from two lambdas calls both of them with
 * the exact sender and exception given at the call.
 */
using System;
using System.IO;
using Xunit;

namespace Build.Tests
{
    public class ErrorEventHandlerTests
    {
        [Fact]
        public void EachHandlerReceivesTheRaisedSenderAndException()
        {
            object sender = new object();
            Exception error = new InvalidOperationException("bad statement");
            object firstSender = null, secondSender = null;
            Exception firstError = null, secondError = null;

            MiniCompiler.ErrorEventHandler onError = (s, e) => { firstSender = s; firstError = e.GetException(); };
            // The += combines a second handler into the delegate, so the single invocation below
            // runs both lambdas in order.
            onError += (s, e) => { secondSender = s; secondError = e.GetException(); };
            onError(sender, new ErrorEventArgs(error));

            // Assert.Same compares references, so each handler must receive the very objects
            // raised, not equal copies.
            Assert.Same(sender, firstSender);
            Assert.Same(error, firstError);
            Assert.Same(sender, secondSender);
            Assert.Same(error, secondError);
        }
    }
}
