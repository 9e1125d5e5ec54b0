/*
 * Checks that ValidateCode rejects the typed code 1234 by returning false.
 */
namespace MysqlRepairUI
{
    using Xunit;

    public class SecurityValidationTests
    {
        [Fact]
        public void TypedCodeIsRefused()
        {
            Assert.False(new SecurityValidation().ValidateCode("1234"));
        }
    }
}
