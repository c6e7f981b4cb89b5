/*
 * Checks that SetProperty raises PropertyChanged with the given name and returns true when the
 * value changes, and returns false without raising when the same value is set again.
 */
using System.Collections.Generic;
using ULibCommonUI.Infrastructure;
using Xunit;

namespace Tests
{
    public class NotificationObjectTests
    {
        private class Model : NotificationObject
        {
            private int level;

            public bool SetLevel(int value) => SetProperty(ref level, value, "Level");
        }

        [Fact]
        public void SetPropertyRaisesOnlyOnChange()
        {
            var model = new Model();
            var raised = new List<string>();
            model.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            Assert.True(model.SetLevel(3));
            Assert.Equal(new[] { "Level" }, raised);

            // 3 equals the stored 3, so no second event is recorded.
            Assert.False(model.SetLevel(3));
            Assert.Single(raised);
        }
    }
}
