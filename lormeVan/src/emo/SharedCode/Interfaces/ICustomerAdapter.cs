/*
 * Declares ten synchronous operations, each taking one input DTO and returning one result DTO.
 * Matching add and change methods share their input and result types, so one DTO shape serves
 * both.
 */
using emo.SharedCode.webAPI.Customer;

namespace emo.SharedCode.Interfaces
{
    public interface ICustomerAdapter
    {
        FoundDto FindCustomer(SearchDto input);

        ResponseDto AddCustomer(DataDto input);

        ResponseDto ChangeCustomer(DataDto input);

        EmployerResponseDto AddEmployer(EmployerDataDto input);

        PhoneResponseDto AddPhone(PhoneDataDto input);

        PhoneResponseDto ChangePhone(PhoneDataDto input);

        EmailResponseDto ChangeEmail(EmailDataDto input);

        AddressResponseDto AddAddress(AddressDataDto input);

        AddressResponseDto ChangeAddress(AddressDataDto input);

        FoundAddressResponseDto FindAddress(SearchAddressDataDto input);
    }
}
