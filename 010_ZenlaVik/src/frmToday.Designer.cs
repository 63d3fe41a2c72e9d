// claimed by adress
